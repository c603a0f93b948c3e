/*
 * Creates, updates and lists vessel types, refusing a create or update when the repository's
 * description check reports a match.
 */
using Domain.Common.Errors;
using Domain.Common.Abstractions;

namespace Domain.Features.VesselTypes;

public sealed class VesselTypeService
{
    private readonly IVesselTypeRepository _vesselTypeRepository;

    public VesselTypeService(IVesselTypeRepository vesselTypeRepository)
    {
        _vesselTypeRepository = vesselTypeRepository;
    }

    public async ValueTask<Result> CreateAsync(VesselType vesselType,
        CancellationToken cancellationToken)
    {
        // Duplicates are detected by description alone; if the description already exists, nothing
        // is added.
        var exists = await _vesselTypeRepository
            .ExistsAsync(vesselType.Description, cancellationToken);

        if (exists)
            return VesselTypeErrors.VesselTypeAlreadyExists;

        await _vesselTypeRepository.AddAsync(vesselType, cancellationToken);
        return Result.Success();
    }

    public async ValueTask<Result> UpdateAsync(VesselType vesselType, CancellationToken cancellationToken)
    {
        // Uses the repository overload that takes the id as well as the description; a true result
        // rejects the update before Update is called.
        var exists = await _vesselTypeRepository
            .ExistsAsync(vesselType.Id,vesselType.Description, cancellationToken);

        if (exists)
            return VesselTypeErrors.VesselTypeAlreadyExists;

        // Update is synchronous here and its outcome is not checked before Success is returned.
        _vesselTypeRepository.Update(vesselType);
        return Result.Success();
    }

    public async ValueTask<List<VesselType>> GetAsync(CancellationToken cancellationToken)
    {
        return await _vesselTypeRepository.GetAsync(cancellationToken);
    }
}
