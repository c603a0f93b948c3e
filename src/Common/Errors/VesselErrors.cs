/*
 * Error for a missing vessel, whose property builds a new Error on every read.
 */
using Domain.Common.Abstractions;

namespace Domain.Common.Errors;

public static class VesselErrors
{
    public static Error NotFound => new("VesselErrors.NotFound", "Vessel information not found.");
}
