/*
 * Storage contract for companies, offering an existence check by id and a full listing.
 */
namespace Domain.Features.Companies;

public interface ICompanyRepository
{
    ValueTask<bool> ExistsAsync(
        int id,
        CancellationToken cancellationToken);
    
    ValueTask<List<Company>> GetAllAsync(CancellationToken cancellationToken);
}
