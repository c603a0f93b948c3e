/*
 * Builds, validates and persists invoice records. On add or update, the caller supplies only
 * descriptive fields. The daily rate and cabotage percentage come from the current settings, and
 * the exchange rate comes from the current rate record. The assembled Transaction then goes to a
 * TransactionServiceValidator, which is given this service and the vessel, company and user
 * services. Only a record that passes validation reaches the repository. The read methods pass
 * straight through to the repository.
 */
using Domain.Common.Errors;
using Domain.Common.Abstractions;
using Domain.Features.Settings;
using Domain.Features.Vessels;
using Domain.Features.Companies;
using Domain.Features.ExchangeRates;
using Domain.Features.Users;

namespace Domain.Features.Transactions;

public sealed class TransactionService : ITransactionService
{
    private readonly ITransactionRepository _transactionRepository;
    private readonly ExchangeRateService _exchangeRateService;
    private readonly SettingService _settingService;
    private readonly VesselService _vesselService;
    private readonly CompanyService _companyService;
    private readonly UserService _userService;

    public TransactionService(ITransactionRepository transactionRepository,
        ExchangeRateService exchangeRateService,
        SettingService settingService,
        VesselService vesselService,
        CompanyService companyService,
        UserService userService)
    {
        _transactionRepository = transactionRepository;
        _exchangeRateService = exchangeRateService;
        _settingService = settingService;
        _vesselService = vesselService;
        _companyService = companyService;
        _userService = userService;
    }

    /// <summary>
    /// Returns the validator's failure unchanged when there is one; nothing is written in that
    /// case.
    /// </summary>
    public async ValueTask<Result> AddAsync(string invoiceNumber,
        int vesselId,
        int companyId,
        string timeCharter,
        string placeOfDelivery,
        string placeOfRedelivery,
        DateTime dateOfDelivery,
        DateTime? dateOfReDelivery,
        int durationOfContractInDays,
        int createdBy,
        CancellationToken cancellationToken)
    {
        var exchangeRate = await _exchangeRateService.GetCurrentAsync(cancellationToken);
        // When no current rate comes back, the record is built with an exchange rate of zero
        // rather than failing.
        decimal currentExchangeRate = exchangeRate?.Rate ?? decimal.Zero;

        var setting = await _settingService.GetAsync(cancellationToken);

        // Rate and percentage come from settings at call time, so the stored amounts reflect the
        // settings in force when the call is made, not those of any earlier save.
        var transaction = Transaction.Create(invoiceNumber, vesselId, companyId, timeCharter, placeOfDelivery, placeOfRedelivery, dateOfDelivery, dateOfReDelivery, durationOfContractInDays, setting.DailyRate, setting.CabotageFeeInPercentage, currentExchangeRate, createdBy);

        // A new validator is built on every call and handed this service, so it can call back into
        // the service while it checks.
        var transactionValidator = new TransactionServiceValidator(this, _vesselService, _companyService, _userService);

        var validationResult = await transactionValidator.ValidateAsync(transaction, cancellationToken);

        if (validationResult.HasError)
            return validationResult;

        await _transactionRepository.AddAsync(transaction, cancellationToken);

        return Result.Success();
    }

    /// <summary>
    /// Checks that the id exists before reading rates or settings, so an unknown id returns
    /// TransactionErrors.NotFound without any further lookups.
    /// </summary>
    public async ValueTask<Result> UpdateAsync(int id,
        string invoiceNumber,
        int vesselId,
        int companyId,
        string timeCharter,
        string placeOfDelivery,
        string placeOfRedelivery,
        DateTime dateOfDelivery,
        DateTime? dateOfReDelivery,
        int durationOfContractInDays,
        int updatedBy,
        CancellationToken cancellationToken)
    {

        var exists = await _transactionRepository.ExistsAsync(id, cancellationToken);

        if (!exists)
            return TransactionErrors.NotFound;

        var exchangeRate = await _exchangeRateService.GetCurrentAsync(cancellationToken);
        decimal currentExchangeRate = exchangeRate?.Rate ?? decimal.Zero;

        var setting = await _settingService.GetAsync(cancellationToken);

        // Uses the id-taking overload, so the rebuilt object carries the existing id and the
        // caller as ModifiedBy, with totals recomputed from current settings.
        var transaction = Transaction.Create(id, invoiceNumber, vesselId, companyId, timeCharter, placeOfDelivery, placeOfRedelivery, dateOfDelivery, dateOfReDelivery, durationOfContractInDays, setting.DailyRate, setting.CabotageFeeInPercentage, currentExchangeRate, updatedBy);

        var transactionValidator = new TransactionServiceValidator(this, _vesselService, _companyService, _userService);

        var validationResult = await transactionValidator.ValidateAsync(transaction, cancellationToken);

        if (validationResult.HasError)
            return validationResult;

        // The repository receives the cabotage percentage and exchange rate separately from the
        // entity, and its Result is returned as is.
        return await _transactionRepository.UpdateAsync(transaction, setting.CabotageFeeInPercentage, currentExchangeRate, cancellationToken);
    }

    public async ValueTask<bool> ExistsAsync(string invoiceNumber,
        CancellationToken cancellationToken)
    {
        return await _transactionRepository.ExistsAsync(invoiceNumber, cancellationToken);
    }

    public async ValueTask<List<Transaction>> GetAllAsync(CancellationToken cancellationToken)
    {
        return await _transactionRepository.GetAllAsync(cancellationToken);
    }

    public async ValueTask<Transaction> GetByIdAsync(int id,
        CancellationToken cancellationToken)
    {
        return await _transactionRepository.GetByIdAsync(id, cancellationToken);
    }
}
