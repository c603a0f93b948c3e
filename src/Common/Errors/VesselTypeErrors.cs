/*
 * Error for adding a vessel type that already exists; its code is VesselTypeErrors.AlreadyExists.
 */
using Domain.Common.Abstractions;

namespace Domain.Common.Errors;

public static class VesselTypeErrors
{
    public static readonly Error VesselTypeAlreadyExists = new(
        "VesselTypeErrors.AlreadyExists",
        "This vessel type already exists.");
}
