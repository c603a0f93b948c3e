/*
 * Storage contract for agents that only reads all of them.
 */
namespace Domain.Features.Agents;

public interface IAgentRepository
{
    ValueTask<List<Agent>> GetAllAsync(CancellationToken cancellationToken);
}
