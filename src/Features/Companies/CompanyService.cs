/*
 * Thin wrapper over the company repository; TransactionServiceValidator uses ExistsAsync to reject
 * a transaction whose CompanyId matches no company.
 */
namespace Domain.Features.Companies;

public sealed class CompanyService(ICompanyRepository companyRepository)
{
    private readonly ICompanyRepository _companyRepository = companyRepository;

    public async ValueTask<List<Company>> GetAllAsync(CancellationToken cancellationToken)
    {
        return await _companyRepository.GetAllAsync(cancellationToken);
    }

    public async ValueTask<bool> ExistsAsync(int id, CancellationToken cancellationToken)
    {
        return await _companyRepository.ExistsAsync(id, cancellationToken);
    }
}
