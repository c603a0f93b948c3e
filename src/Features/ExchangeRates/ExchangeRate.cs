/*
 * Exchange rate entity holding a value date and a rate, built by Create and changed in place by
 * UpdateWith.
 */
using Domain.Common.Abstractions;

namespace Domain.Features.ExchangeRates;

public sealed class ExchangeRate : Entity
{
    private ExchangeRate() : base(DefaultId)
    {
    }

    private ExchangeRate(DateTime valueDate, decimal rate) : base(DefaultId)
    {
        ValueDate = valueDate;
        Rate = rate;
    }

    private ExchangeRate(int id, DateTime valueDate, decimal rate) : base(id)
    {
        ValueDate = valueDate;
        Rate = rate;
    }

    public static ExchangeRate Create(DateTime valueDate, decimal rate)
    {
        return new(valueDate, rate);
    }

    public static ExchangeRate Create(int id, DateTime valueDate, decimal rate)
    {
        return new(id, valueDate, rate);
    }

    /// <summary>
    /// Replaces both fields at once without checking them; the date and rate rules apply only when
    /// the rate is added or updated through ExchangeRateService.
    /// </summary>
    public void UpdateWith(DateTime valueDate, decimal rate)
    {
        ValueDate = valueDate;
        Rate = rate;
    }

    public DateTime ValueDate { get; set; }

    public decimal Rate { get; set; }
}
