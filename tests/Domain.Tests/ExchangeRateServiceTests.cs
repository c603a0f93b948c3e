/*
 * Checks the exchange-rate service against a substitute repository: valid rates pass through to
 * add, update, listing and current-rate reads, while a future value date or a rate not above zero
 * is refused before the repository is called. Each test gets a fresh substitute and service, so
 * calls recorded in one test do not carry into another.
 */
using Domain.Common.Errors;
using Domain.Features.ExchangeRates;

namespace Domain.Tests;

public class ExchangeRateServiceTests
{
    private readonly IExchangeRateRepository _repository = Substitute.For<IExchangeRateRepository>();
    private readonly ExchangeRateService _service;

    public ExchangeRateServiceTests()
    {
        _service = new ExchangeRateService(_repository);
    }

    [Fact]
    public async Task Rates_are_added_updated_listed_and_the_current_one_read()
    {
        var rate = ExchangeRate.Create(DateTime.UtcNow.AddDays(-1), 1500);
        _repository.GetAllAsync(default).Returns([rate]);
        _repository.GetCurrentAsync(default).Returns(rate);

        Assert.True((await _service.AddAsync(rate, default)).IsSuccess);
        // UpdateWith changes the same instance that the substitute returns from GetCurrentAsync,
        // which is why the current rate read below is 1550.
        rate.UpdateWith(DateTime.UtcNow.AddDays(-2), 1550);
        Assert.True((await _service.UpdateAsync(rate, default)).IsSuccess);

        await _repository.Received(1).AddAsync(rate, default);
        await _repository.Received(1).UpdateAsync(rate, default);
        Assert.Same(rate, Assert.Single(await _service.GetAllAsync(default)));
        Assert.Equal(1550, (await _service.GetCurrentAsync(default)).Rate);
    }

    [Fact]
    public async Task Future_value_date_is_refused_before_a_rate_not_above_zero_and_nothing_is_stored()
    {
        // This rate breaks both rules, and the tests expect the future-date error for it, so the
        // date is checked first.
        var futureAndZero = ExchangeRate.Create(DateTime.UtcNow.AddDays(1), 0);
        var zero = ExchangeRate.Create(DateTime.UtcNow.AddDays(-1), 0);

        Assert.Equal(ExchangeRateErrors.ValueDateCannotBeInTheFuture, (await _service.AddAsync(futureAndZero, default)).Error);
        Assert.Equal(ExchangeRateErrors.MustBeGreaterThanZero, (await _service.AddAsync(zero, default)).Error);
        Assert.Equal(ExchangeRateErrors.ValueDateCannotBeInTheFuture, (await _service.UpdateAsync(futureAndZero, default)).Error);
        Assert.Equal(ExchangeRateErrors.MustBeGreaterThanZero, (await _service.UpdateAsync(zero, default)).Error);

        // DidNotReceiveWithAnyArgs fails on any call at all, whatever its arguments.
        await _repository.DidNotReceiveWithAnyArgs().AddAsync(default!, default);
        await _repository.DidNotReceiveWithAnyArgs().UpdateAsync(default!, default);
    }
}
