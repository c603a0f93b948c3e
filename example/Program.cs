/*
 * Runs the exchange-rate service over a list-backed repository: two past rates are stored, a
 * future-dated rate and a zero rate are refused with their error messages printed, and then the
 * current rate and every stored rate are written out. The repository applies no rules, so the
 * refusals come from the service.
 */
using Domain.Features.ExchangeRates;

var service = new ExchangeRateService(new ListExchangeRateRepository());
var today = DateTime.UtcNow.Date;

await service.AddAsync(ExchangeRate.Create(today.AddDays(-2), 1480m), default);
await service.AddAsync(ExchangeRate.Create(today.AddDays(-1), 1510m), default);

var future = await service.AddAsync(ExchangeRate.Create(today.AddDays(3), 1600m), default);
Console.WriteLine($"Refused: {future.Error.Message}");
var zero = await service.AddAsync(ExchangeRate.Create(today, 0m), default);
Console.WriteLine($"Refused: {zero.Error.Message}");

// Only the two past rates reached the list, so the latest value date is yesterday and the current
// rate printed is 1510.
var current = await service.GetCurrentAsync(default);
Console.WriteLine($"Current rate: {current.Rate} (value date {current.ValueDate:yyyy-MM-dd})");
foreach (var rate in await service.GetAllAsync(default))
    Console.WriteLine($"Stored: {rate.ValueDate:yyyy-MM-dd} {rate.Rate}");

/// <summary>
/// The caller's part: a repository kept in a list, whose current rate is the one with the latest value date.
/// </summary>
internal sealed class ListExchangeRateRepository : IExchangeRateRepository
{
    private readonly List<ExchangeRate> _rates = [];

    /// <summary>
    /// ToList hands out a new list, so a caller cannot add to or remove from _rates through it.
    /// </summary>
    public ValueTask<List<ExchangeRate>> GetAllAsync(CancellationToken cancellationToken) => ValueTask.FromResult(_rates.ToList());

    public ValueTask AddAsync(ExchangeRate exchangeRate, CancellationToken cancellationToken)
    {
        _rates.Add(exchangeRate);
        return ValueTask.CompletedTask;
    }

    public ValueTask UpdateAsync(ExchangeRate exchangeRate, CancellationToken cancellationToken) => ValueTask.CompletedTask;

    public ValueTask<ExchangeRate> GetCurrentAsync(CancellationToken cancellationToken) =>
        ValueTask.FromResult(_rates.MaxBy(rate => rate.ValueDate)!);
}
