/*
 * Checks that the vessel-type service adds, renames and lists types through its repository, and
 * that it refuses a description already taken without storing anything.
 */
using Domain.Common.Errors;
using Domain.Features.VesselTypes;

namespace Domain.Tests;

public class VesselTypeServiceTests
{
    private readonly IVesselTypeRepository _repository = Substitute.For<IVesselTypeRepository>();
    private readonly VesselTypeService _service;

    public VesselTypeServiceTests()
    {
        // 'Tanker' is taken for new types. The overload that takes an id and a description answers
        // true for id 2 with 'Tanker', so renaming type 2 to it is refused.
        _repository.ExistsAsync("Tanker", Arg.Any<CancellationToken>()).Returns(true);
        _repository.ExistsAsync(2, "Tanker", Arg.Any<CancellationToken>()).Returns(true);
        _service = new VesselTypeService(_repository);
    }

    [Fact]
    public async Task Vessel_types_are_created_renamed_and_listed()
    {
        // Type 2 keeps the description 'Supply', which that overload does not report as taken, so
        // its update succeeds.
        var tug = VesselType.Create(2, "Supply");
        _repository.GetAsync(default).Returns([VesselType.Create(1, "Tanker"), tug]);

        Assert.True((await _service.CreateAsync(VesselType.Create("Tug"), default)).IsSuccess);
        Assert.True((await _service.UpdateAsync(tug, default)).IsSuccess);

        await _repository.Received(1).AddAsync(Arg.Is<VesselType>(v => v.Description == "Tug"), default);
        _repository.Received(1).Update(tug);
        Assert.Equal(2, (await _service.GetAsync(default)).Count);
    }

    [Fact]
    public async Task Taken_or_empty_descriptions_are_refused()
    {
        Assert.Equal(VesselTypeErrors.VesselTypeAlreadyExists, (await _service.CreateAsync(VesselType.Create("Tanker"), default)).Error);
        Assert.Equal(VesselTypeErrors.VesselTypeAlreadyExists, (await _service.UpdateAsync(VesselType.Create(2, "Tanker"), default)).Error);
        // An empty description is stopped by VesselType.Create itself, before any service call.
        Assert.Throws<ArgumentException>(() => VesselType.Create(""));

        await _repository.DidNotReceiveWithAnyArgs().AddAsync(default!, default);
        _repository.DidNotReceiveWithAnyArgs().Update(default!);
    }
}
