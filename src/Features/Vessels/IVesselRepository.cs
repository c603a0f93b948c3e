/*
 * Storage contract for vessels, offering an existence check by id and a full listing.
 */
namespace Domain.Features.Vessels;

public interface IVesselRepository
{
    ValueTask<bool> ExistsAsync(
        int id, 
        CancellationToken cancellationToken);
    
    ValueTask<List<Vessel>> GetAllAsync(CancellationToken cancellationToken);
}
