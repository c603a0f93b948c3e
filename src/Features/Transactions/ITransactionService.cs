/*
 * Operations a transaction service offers: adding and updating from individual field values,
 * checking an invoice number, and reading transactions.
 */
using Domain.Common.Abstractions;

namespace Domain.Features.Transactions;

public interface ITransactionService
{
    /// <summary>
    /// The nullable parameters (time charter, place of redelivery and date of redelivery) may be
    /// left out, and the outcome, including any failed check, comes back as a Result.
    /// </summary>
    ValueTask<Result> AddAsync(
        string invoiceNumber,
        int vesselId,
        int companyId,
        string? timeCharter,
        string placeOfDelivery,
        string? placeOfRedelivery,
        DateTime dateOfDelivery,
        DateTime? dateOfReDelivery,
        int durationOfContractInDays,
        int createdBy,
        CancellationToken cancellationToken);

    /// <summary>
    /// Update takes the transaction id, plus the id of the user making the change in place of a
    /// creator.
    /// </summary>
    ValueTask<Result> UpdateAsync(
        int id,
        string invoiceNumber,
        int vesselId,
        int companyId,
        string? timeCharter,
        string placeOfDelivery,
        string? placeOfRedelivery,
        DateTime dateOfDelivery,
        DateTime? dateOfReDelivery,
        int durationOfContractInDays,
        int updatedBy,
        CancellationToken cancellationToken);
    
    ValueTask<bool> ExistsAsync(string invoiceNumber, CancellationToken cancellationToken);
    
    ValueTask<List<Transaction>> GetAllAsync(CancellationToken cancellationToken);
    
    ValueTask<Transaction> GetByIdAsync(int id, CancellationToken cancellationToken);
}
