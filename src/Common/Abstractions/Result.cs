/*
 * Carries the outcome of an operation as an Error, where success means the error is null or
 * Error.None. The generic subclass also carries a value that can be read only on success.
 */
namespace Domain.Common.Abstractions;

public class Result
{
    public static readonly Result
        Unknown = new(
            new(
                "An unknown error occurred but has been escalated for a fix.",
                null));
    
    protected internal Result(Error error)
    {
        Error = error;
    }

    public bool IsSuccess => Error == null || Error == Error.None;

    public bool HasError => !IsSuccess;

    public Error Error { get; }

    public static Result Success() => new Result(Error.None);

    public static Result Failure(Error error) => new(error);

    public static Result Failure(string error) => new(new Error("Failure", error));

    public static Result<TValue> Success<TValue>(TValue value) =>
        new(Error.None, value);

    /// <summary>
    /// A failure stores default(TValue) as its value, which Value never hands out.
    /// </summary>
    public static Result<TValue> Failure<TValue>(Error error) =>
        new(error, default);
}

public class Result<TValue> : Result
{
    private readonly TValue _value;

    protected internal Result(Error error, TValue value) : base(error)
    {
        _value = value;
    }

    public TValue Value
    {
        get
        {
            if (IsSuccess)
                return _value;

            // Reading Value on a failure throws, so check IsSuccess or HasError first.
            throw new InvalidOperationException("The value of a failure result can't be accessed");
        }
    }

    public static implicit operator Result<TValue>(TValue value)
    {
        // A null value converts to a failure carrying Error.NullValue, and any other value
        // converts to a success.
        if (value is null)
        {
            return Failure<TValue>(Error.NullValue);
        }

        return Success(value);
    }
}
