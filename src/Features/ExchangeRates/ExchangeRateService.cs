/*
 * Applies two rules before an exchange rate is stored: the value date must not be later than the
 * current UTC time, and the rate must be above zero. Reads pass straight through to the
 * repository.
 */
using Domain.Common.Abstractions;
using Domain.Common.Errors;

namespace Domain.Features.ExchangeRates;

public sealed class ExchangeRateService(IExchangeRateRepository exchangeRateRepository)
{
    private readonly IExchangeRateRepository _exchangeRateRepository = exchangeRateRepository;

    public async ValueTask<List<ExchangeRate>> GetAllAsync(CancellationToken cancellationToken)
    {
        return await _exchangeRateRepository.GetAllAsync(cancellationToken);
    }

    public async ValueTask<Result> AddAsync(ExchangeRate exchangeRate, CancellationToken cancellationToken)
    {
        // The date check runs first, so a future date with a rate of 0 reports only the date
        // error, and the repository is called only when both checks pass.
        if (exchangeRate.ValueDate > DateTime.UtcNow)
        {
            return ExchangeRateErrors.ValueDateCannotBeInTheFuture;
        }
        else if (exchangeRate.Rate <= 0)
        {
            // Because the check is Rate <= 0, a rate of 0 and any negative rate are rejected,
            // while 0.0001 passes.
            return ExchangeRateErrors.MustBeGreaterThanZero;
        }

        await _exchangeRateRepository.AddAsync(exchangeRate, cancellationToken);
        return Result.Success();
    }

    public async ValueTask<Result> UpdateAsync(ExchangeRate exchangeRate, CancellationToken cancellationToken)
    {
        // Same rules as AddAsync, checked before the repository update.
        if (exchangeRate.ValueDate > DateTime.UtcNow)
        {
            return ExchangeRateErrors.ValueDateCannotBeInTheFuture;
        }
        else if (exchangeRate.Rate <= 0)
        {
            return ExchangeRateErrors.MustBeGreaterThanZero;
        }

        await _exchangeRateRepository.UpdateAsync(exchangeRate, cancellationToken);
        return Result.Success();
    }

    public async ValueTask<ExchangeRate> GetCurrentAsync(CancellationToken cancellationToken)
    {
        return await _exchangeRateRepository.GetCurrentAsync(cancellationToken);
    }
}
