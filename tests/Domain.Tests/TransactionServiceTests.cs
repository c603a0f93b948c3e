/*
 * Checks that the transaction service validates input through the exchange-rate, setting, vessel,
 * company and user services before it touches the transaction repository, and that it prices each
 * transaction from the settings and the current rate. The constructor sets up one shared world:
 * users 100 and 101, vessel 1 and company 1 exist. The settings give a cabotage percentage of 2
 * and a daily rate of 15000, and the current rate is 1500. Transaction 1 holds INV-001, and
 * INV-002 is also taken.
 */
using Domain.Common.Abstractions;
using Domain.Common.Errors;
using Domain.Features.Companies;
using Domain.Features.ExchangeRates;
using Domain.Features.Settings;
using Domain.Features.Transactions;
using Domain.Features.Users;
using Domain.Features.Vessels;

namespace Domain.Tests;

public class TransactionServiceTests
{
    private static readonly DateTime Delivery = new(2026, 3, 1);

    private readonly ITransactionRepository _transactions = Substitute.For<ITransactionRepository>();
    private readonly IExchangeRateRepository _exchangeRates = Substitute.For<IExchangeRateRepository>();
    private readonly ISettingRepository _settings = Substitute.For<ISettingRepository>();
    private readonly TransactionService _service;
    private readonly Transaction _stored = Transaction.Create(1, "INV-001", 1, 1, null!, "Lagos", null!, Delivery, null, 30, 15000, 2, 1500, 0);

    public TransactionServiceTests()
    {
        _settings.GetAsync(default).Returns(Setting.Create(1, 2, 15000));
        _exchangeRates.GetCurrentAsync(default).Returns(ExchangeRate.Create(1, Delivery, 1500));
        var vessels = Substitute.For<IVesselRepository>();
        vessels.ExistsAsync(1, default).Returns(true);
        var companies = Substitute.For<ICompanyRepository>();
        companies.ExistsAsync(1, default).Returns(true);
        var users = Substitute.For<IUserRepository>();
        users.ExistsAsync(Arg.Is<int>(id => id == 100 || id == 101), default).Returns(true);

        _stored.CreatedBy = 101;
        _transactions.ExistsAsync(1, default).Returns(true);
        _transactions.GetByIdAsync(1, default).Returns(_stored);
        _transactions.GetAllAsync(default).Returns([_stored]);
        _transactions.ExistsAsync(Arg.Is<string>(n => n == "INV-001" || n == "INV-002"), default).Returns(true);
        // UpdateAsync succeeds for any arguments unless a test overrides it, as the rejection case
        // does.
        _transactions.UpdateAsync(default!, default, default, default).ReturnsForAnyArgs(Result.Success());

        _service = new TransactionService(_transactions, new ExchangeRateService(_exchangeRates), new SettingService(_settings),
            new VesselService(vessels), new CompanyService(companies), new UserService(users));
    }

    /// <summary>
    /// The defaults form a valid new transaction on the free invoice number INV-003, so a theory
    /// row differs only in the value it breaks.
    /// </summary>
    private ValueTask<Result> Add(string invoiceNumber = "INV-003", int vesselId = 1, int companyId = 1,
        string placeOfDelivery = "Lagos", int days = 30, int createdBy = 100) =>
        ((ITransactionService)_service).AddAsync(invoiceNumber, vesselId, companyId, null, placeOfDelivery, null, Delivery, null, days, createdBy, default);

    private ValueTask<Result> Update(string invoiceNumber, int updatedBy, int id = 1) =>
        _service.UpdateAsync(id, invoiceNumber, 1, 1, null!, "Lagos", null!, Delivery, null, 45, updatedBy, default);

    [Fact]
    public async Task Added_transaction_is_priced_from_the_settings_and_current_rate()
    {
        Assert.True((await Add()).IsSuccess);

        // The total is 30 days × 15000 = 450000, and the cabotage fee is 2 percent of that, 9000.
        // The rate of 1500 comes from the current exchange rate.
        await _transactions.Received(1).AddAsync(Arg.Is<Transaction>(t =>
            t.InvoiceNumber == "INV-003" && t.DailyRate == 15000 && t.ExchangeRate == 1500
            && t.TotalInvoiceAmount == 450000 && t.CabotageFee == 9000 && t.CreatedBy == 100), default);
    }

    [Fact]
    public async Task Without_a_current_rate_the_exchange_rate_is_zero()
    {
        // With no current rate the add still succeeds, and the transaction carries a rate of 0.
        _exchangeRates.GetCurrentAsync(default).Returns((ExchangeRate)null!);

        Assert.True((await Add()).IsSuccess);

        await _transactions.Received(1).AddAsync(Arg.Is<Transaction>(t => t.ExchangeRate == 0), default);
    }

    /// <summary>
    /// Each row breaks one rule except the last. That row breaks every rule after the blank-invoice
    /// check, yet it expects the invoice-exists error, so that check is expected before the vessel,
    /// company, place, duration and user checks. A single space counts as a missing invoice number.
    /// </summary>
    public static TheoryData<string, int, int, string, int, int, Error> AddRefusals => new()
    {
        { " ", 1, 1, "Lagos", 30, 100, Error.Required("InvoiceNumber") },
        { "INV-001", 1, 1, "Lagos", 30, 100, TransactionErrors.InvoiceNumberExists("INV-001") },
        { "INV-003", 9, 1, "Lagos", 30, 100, VesselErrors.NotFound },
        { "INV-003", 1, 9, "Lagos", 30, 100, CompanyErrors.NotFound },
        { "INV-003", 1, 1, "", 30, 100, Error.Required("PlaceOfDelivery") },
        { "INV-003", 1, 1, "Lagos", 0, 100, Error.Required("DurationOfContractInDays") },
        { "INV-003", 1, 1, "Lagos", 30, 7, UserErrors.NotFound },
        { "INV-001", 9, 9, "", 0, 7, TransactionErrors.InvoiceNumberExists("INV-001") },
    };

    [Theory]
    [MemberData(nameof(AddRefusals))]
    public async Task Add_returns_the_first_failing_rule_and_stores_nothing(
        string invoiceNumber, int vesselId, int companyId, string placeOfDelivery, int days, int createdBy, Error expected)
    {
        Assert.Equal(expected, (await Add(invoiceNumber, vesselId, companyId, placeOfDelivery, days, createdBy)).Error);

        await _transactions.DidNotReceiveWithAnyArgs().AddAsync(default!, default);
    }

    [Fact]
    public async Task Add_refuses_a_daily_rate_not_above_zero()
    {
        // A daily rate of 0 in the settings is refused as a missing DailyRate.
        _settings.GetAsync(default).Returns(Setting.Create(1, 2, 0));

        Assert.Equal(Error.Required("DailyRate"), (await Add()).Error);
        await _transactions.DidNotReceiveWithAnyArgs().AddAsync(default!, default);
    }

    [Fact]
    public async Task Update_keeps_its_own_invoice_number_and_checks_the_user_updating()
    {
        // INV-001 exists, but transaction 1 holds it, so updating transaction 1 with its own
        // number is allowed.
        Assert.True((await Update("INV-001", updatedBy: 100)).IsSuccess);
        _transactions.ExistsAsync("INV-001A", default).Returns(true);
        // Transaction 1 is now stored under INV-001A, again an existing number that it owns, and
        // user 101 updates it.
        _transactions.GetByIdAsync(1, default).Returns(Transaction.Create(1, "INV-001A", 1, 1, null!, "Lagos", null!, Delivery, null, 45, 15000, 2, 1500, 100));
        Assert.True((await Update("INV-001A", updatedBy: 101)).IsSuccess);

        // Both successful updates pass the recalculated total, 45 days × 15000 = 675000, together
        // with the percentage 2 and the rate 1500 from the settings and the current rate.
        await _transactions.Received(2).UpdateAsync(
            Arg.Is<Transaction>(t => t.Id == 1 && t.DurationOfContractInDays == 45 && t.TotalInvoiceAmount == 675000), 2, 1500, default);
        Assert.Equal(UserErrors.NotFound, (await Update("INV-001A", updatedBy: 7)).Error);

        var rejected = new Error("Transactions.UpdateRejected", "The update was rejected.");
        // A failure from the repository's UpdateAsync is expected back unchanged.
        _transactions.UpdateAsync(default!, default, default, default).ReturnsForAnyArgs(Result.Failure(rejected));
        Assert.Equal(rejected, (await Update("INV-001A", updatedBy: 101)).Error);
    }

    [Fact]
    public async Task Update_refuses_another_transactions_invoice_number_and_an_unknown_id()
    {
        // INV-002 exists and is not transaction 1's number, so it is refused. Id 9 is not set up,
        // so it is not found.
        Assert.Equal(TransactionErrors.InvoiceNumberExists("INV-002"), (await Update("INV-002", updatedBy: 100)).Error);
        Assert.Equal(TransactionErrors.NotFound, (await Update("INV-001", updatedBy: 100, id: 9)).Error);

        await _transactions.DidNotReceiveWithAnyArgs().UpdateAsync(default!, default, default, default);
    }

    [Fact]
    public async Task Lookups_are_answered_by_the_repository()
    {
        Assert.Same(_stored, Assert.Single(await _service.GetAllAsync(default)));
        Assert.Same(_stored, await _service.GetByIdAsync(1, default));
        Assert.True(await _service.ExistsAsync("INV-001", default));
        Assert.False(await _service.ExistsAsync("INV-009", default));
    }
}
