/*
 * Errors that ExchangeRateService returns when an exchange rate's value date or rate fails its
 * checks.
 */
using Domain.Common.Abstractions;

namespace Domain.Common.Errors;

public static class ExchangeRateErrors
{
    public static readonly Error ValueDateCannotBeInTheFuture = new(
        "ExchangeRateErrors.ValueDateCannotBeInTheFuture",
        "Exchange rate value date cannot be in the future.");

    /// <summary>
    /// The code reads ExchangeRateErrors.Invalid rather than the field name.
    /// </summary>
    public static readonly Error MustBeGreaterThanZero = new(
        "ExchangeRateErrors.Invalid",
        "Exchange rate must be greater than zero");
}
