/*
 * Storage contract for ports that only reads all of them.
 */
namespace Domain.Features.Ports;

public interface IPortRepository
{
    ValueTask<List<Port>> GetAllAsync(CancellationToken cancellationToken);
}
