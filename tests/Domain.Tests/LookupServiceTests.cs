/*
 * Checks that the agent, port, company, vessel and setting services answer from their
 * repositories. Listings come back as the substitutes return them, and existence checks repeat the
 * repository's answer. A setting that is read, changed and saved reaches the repository with its
 * new values. Each service is built directly over one substitute.
 */
using Domain.Features.Agents;
using Domain.Features.Companies;
using Domain.Features.Ports;
using Domain.Features.Settings;
using Domain.Features.Vessels;

namespace Domain.Tests;

public class LookupServiceTests
{
    [Fact]
    public async Task Listings_and_lookups_are_answered_by_the_repositories()
    {
        var agents = Substitute.For<IAgentRepository>();
        agents.GetAllAsync(default).Returns([Agent.Create(1, "AG1", "Harbour Agency")]);
        var ports = Substitute.For<IPortRepository>();
        ports.GetAllAsync(default).Returns([Port.Create(1, "Lagos"), Port.Create(2, "Onne")]);
        var companies = Substitute.For<ICompanyRepository>();
        companies.GetAllAsync(default).Returns([Company.Create(1, "NSC", "North Sea Charter")]);
        // Only id 1 is set up. For id 2 the substitute gives false, the default for a bool, and
        // the service is expected to pass that on.
        companies.ExistsAsync(1, default).Returns(true);
        var vessels = Substitute.For<IVesselRepository>();
        vessels.GetAllAsync(default).Returns([Vessel.Create(1, "9074729", "", "Sea Star", "", 1, "Active", true, 500, 800, 60, 14, "", "", "", 2001, "", 1)]);
        vessels.ExistsAsync(1, default).Returns(true);

        Assert.Equal("Harbour Agency", Assert.Single(await new AgentService(agents).GetAllAsync(default)).Name);
        Assert.Equal(2, (await new PortService(ports).GetAllAsync(default)).Count);
        Assert.Single(await new CompanyService(companies).GetAllAsync(default));
        Assert.True(await new CompanyService(companies).ExistsAsync(1, default));
        Assert.False(await new CompanyService(companies).ExistsAsync(2, default));
        Assert.Equal("Sea Star", Assert.Single(await new VesselService(vessels).GetAllAsync(default)).ShipName);
        Assert.True(await new VesselService(vessels).ExistsAsync(1, default));
        Assert.False(await new VesselService(vessels).ExistsAsync(2, default));
    }

    [Fact]
    public async Task Settings_are_read_and_updated_through_the_repository()
    {
        var repository = Substitute.For<ISettingRepository>();
        var setting = Setting.Create(1, 2, 15000);
        repository.GetAsync(default).Returns(setting);
        var service = new SettingService(repository);

        var read = await service.GetAsync(default);
        // The change is made on the object that GetAsync returned. The update call below is
        // checked against that same instance, with percentage 2.5 and daily rate 16000.
        read.SetNewCabotageFeeInPercentage(2.5m, 16000);
        await service.UpdateAsync(read, default);

        await repository.Received(1).UpdateAsync(Arg.Is<Setting>(s => s.CabotageFeeInPercentage == 2.5m && s.DailyRate == 16000), default);
    }
}
