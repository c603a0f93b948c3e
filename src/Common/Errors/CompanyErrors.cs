/*
 * Error for a missing company, whose property builds a new Error on every read.
 */
using Domain.Common.Abstractions;

namespace Domain.Common.Errors;

public static class CompanyErrors
{
    public static Error NotFound => new("CompanyErrors.NotFound", "Company/vendor information not found.");
}
