/*
 * Passes port listing straight through to the repository with no filtering or checks.
 */
namespace Domain.Features.Ports;

public sealed class PortService(IPortRepository portRepository)
{
    private readonly IPortRepository _portRepository = portRepository;

    public async ValueTask<List<Port>> GetAllAsync(CancellationToken cancellationToken)
    {
        return await _portRepository.GetAllAsync(cancellationToken);
    }
}
