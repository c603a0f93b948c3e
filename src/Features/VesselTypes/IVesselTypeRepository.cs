/*
 * Storage contract for vessel types, covering name checks, adding, synchronous updating and
 * listing.
 */
using Domain.Common.Abstractions;

namespace Domain.Features.VesselTypes;

public interface IVesselTypeRepository
{
    ValueTask<bool> ExistsAsync(string vesselType, CancellationToken cancellationToken);
    
    /// <summary>
    /// This overload takes an id as well as the name.
    /// </summary>
    ValueTask<bool> ExistsAsync(int id, string vesselType, CancellationToken cancellationToken);

    ValueTask AddAsync(VesselType vesselType, CancellationToken cancellationToken);
    
    void Update(VesselType vesselType);
    
    ValueTask<List<VesselType>> GetAsync(CancellationToken cancellationToken);
}
