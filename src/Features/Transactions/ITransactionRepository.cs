/*
 * Storage contract for transactions, with existence checks both by id and by invoice number.
 */
using Domain.Common.Abstractions;

namespace Domain.Features.Transactions;

public interface ITransactionRepository
{
    ValueTask<List<Transaction>> GetAllAsync(CancellationToken cancellationToken);

    ValueTask<Transaction> GetByIdAsync(int id, CancellationToken cancellationToken);
    
    ValueTask AddAsync(Transaction transaction, CancellationToken cancellationToken);

    /// <summary>
    /// Unlike AddAsync, this update returns a Result and takes the cabotage fee percentage and the
    /// current exchange rate from the caller along with the transaction.
    /// </summary>
    ValueTask<Result> UpdateAsync(Transaction transaction, decimal cabotageFeeInPercentage, decimal currentExchangeRate, CancellationToken cancellationToken);
    
    ValueTask<bool> ExistsAsync(int id, CancellationToken cancellationToken);
    
    ValueTask<bool> ExistsAsync(string invoiceNumber, CancellationToken cancellationToken);
}
