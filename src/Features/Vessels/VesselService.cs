/*
 * Passes vessel reads to the repository: the full list, and an existence check by id, which
 * TransactionService hands to its validator.
 */
using Domain.Common.Errors;
using Domain.Common.Abstractions;
using Shared.Utils;
using Domain.Features.VesselTypes;

namespace Domain.Features.Vessels;

public sealed class VesselService
{
    private readonly IVesselRepository _vesselRepository;

    public VesselService(IVesselRepository vesselRepository)
    {
        _vesselRepository = vesselRepository;
    }

    public async ValueTask<List<Vessel>> GetAllAsync(CancellationToken cancellationToken)
    {
        return await _vesselRepository.GetAllAsync(cancellationToken);
    }

    public async ValueTask<bool> ExistsAsync(int id, CancellationToken cancellationToken)
    {
        return await _vesselRepository.ExistsAsync(id, cancellationToken);
    }
}
