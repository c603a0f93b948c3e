/*
 * Passes agent listing straight through to the repository with no filtering or checks.
 */
namespace Domain.Features.Agents;

public sealed class AgentService(IAgentRepository agentRepository)
{
    private readonly IAgentRepository _agentRepository = agentRepository;

    public async ValueTask<List<Agent>> GetAllAsync(CancellationToken cancellationToken)
    {
        return await _agentRepository.GetAllAsync(cancellationToken);
    }
}
