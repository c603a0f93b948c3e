/*
 * Checks a transaction in a fixed order and returns the first failure. The invoice number must be
 * present and not held by another transaction, the vessel and company must exist, a place of
 * delivery must be given, the duration and daily rate must be positive, and the user must exist.
 * The lookups go through the transaction, vessel, company and user services, so each check after
 * the first may reach storage.
 */
using Domain.Common.Abstractions;
using Domain.Common.Errors;
using Domain.Features.Companies;
using Domain.Features.Users;
using Domain.Features.Vessels;

namespace Domain.Features.Transactions;

internal sealed class TransactionServiceValidator(TransactionService transactionService, VesselService vesselService, CompanyService companyService, UserService userService) : IValidator<Transaction>
{
    private readonly TransactionService _transactionService = transactionService;
    private readonly VesselService _vesselService = vesselService;
    private readonly CompanyService _companyService = companyService;
    private readonly UserService _userService = userService;

    public async ValueTask<Result> ValidateAsync(Transaction model, CancellationToken cancellationToken)
    {
        // Empty or whitespace-only numbers fail here before any lookup. In the next check,
        // updating transaction 5 while keeping its stored invoice "A" passes. Changing it to a
        // number another transaction already holds fails, and so does an update whose id finds no
        // stored transaction.
        if (string.IsNullOrWhiteSpace(model.InvoiceNumber))
        {
            return Error.Required(nameof(model.InvoiceNumber));
        }
        else if (await _transactionService.ExistsAsync(model.InvoiceNumber, cancellationToken)
            && (model.Id == 0 || (await _transactionService.GetByIdAsync(model.Id, cancellationToken))?.InvoiceNumber != model.InvoiceNumber))
        {
            // A stored transaction with the same invoice number fails this check, unless it is the
            // transaction being updated.
            return TransactionErrors.InvoiceNumberExists(model.InvoiceNumber);
        }
        else if (!await _vesselService.ExistsAsync(model.VesselId, cancellationToken))
        {
            return VesselErrors.NotFound;
        }
        else if (!await _companyService.ExistsAsync(model.CompanyId, cancellationToken))
        {
            return CompanyErrors.NotFound;
        }
        else if (string.IsNullOrWhiteSpace(model.PlaceOfDelivery))
        {
            return Error.Required(nameof(model.PlaceOfDelivery));
        }
        else if (model.DurationOfContractInDays <= 0)
        {
            return Error.Required(nameof(model.DurationOfContractInDays));
        }
        else if (model.DailyRate <= 0)
        {
            return Error.Required(nameof(model.DailyRate));
        }
        else if (!await _userService.ExistsAsync(model.ModifiedBy ?? model.CreatedBy, cancellationToken))
        {
            return UserErrors.NotFound;
        }

        return Result.Success();
    }
}
