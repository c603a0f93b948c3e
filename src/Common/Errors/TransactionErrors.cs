/*
 * Errors for transaction checks, mostly fixed instances plus one that is built for each invoice
 * number.
 */
using Domain.Common.Abstractions;

namespace Domain.Common.Errors;

public static class TransactionErrors
{
    /// <summary>
    /// Builds a new error on each call with the number in its text, so for "INV-7" the description
    /// ends "this number: INV-7".
    /// </summary>
    public static Error InvoiceNumberExists(string invoiceNumber) =>
        new("TransactionErrors.InvoiceNumberExists", $"There is already an invoice with this number: {invoiceNumber}");
        
    public static readonly Error NotFound = new(
        "TransactionErrors.NotFound",
        "Transaction information not found.");

    public static readonly Error InvalidDeliveryDate = new(
        "TransactionErrors.InvalidDeliveryDate",
        "Invalid delivery date.");

    public static readonly Error InvalidReDeliveryDate = new(
        "TransactionErrors.InvalidReDeliveryDate",
        "Invalid redelivery date.");
}
