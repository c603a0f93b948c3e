namespace Domain.Common.Abstractions;

/// <summary>
/// A failure's Code and Message. A record, so two errors with the same Code and Message are equal.
/// </summary>
public sealed record Error(string Code, string? Message)
{
    public static readonly Error None = new(string.Empty, string.Empty);

    public static readonly Error NullValue = new("Error.NullValue", "The specified result value is null.");

    public static Error Required(string name) => new("Error.Required", $"{name} is required.");

    public static Error InvalidEmail(string email) => new("Error.InvalidEmail", $"{email} is not a valid email address.");

    /// <summary>
    /// Lets a service return an Error from a method that returns Result.
    /// </summary>
    public static implicit operator Result(Error error) => Result.Failure(error);
}
