/*
 * Storage contract for exchange rates covering listing, adding, updating and fetching the current
 * rate, each done asynchronously.
 */
namespace Domain.Features.ExchangeRates;

public interface IExchangeRateRepository
{
    ValueTask<List<ExchangeRate>> GetAllAsync(CancellationToken cancellationToken);
    
    ValueTask AddAsync(ExchangeRate exchangeRate, CancellationToken cancellationToken);
    
    ValueTask UpdateAsync(ExchangeRate exchangeRate, CancellationToken cancellationToken);
    
    /// <summary>
    /// ExchangeRateService.GetCurrentAsync returns this result unchanged.
    /// </summary>
    ValueTask<ExchangeRate> GetCurrentAsync(CancellationToken cancellationToken);
}
