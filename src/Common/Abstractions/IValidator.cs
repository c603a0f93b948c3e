/*
 * Contract for checking a model asynchronously, with the outcome reported as a Result.
 */
namespace Domain.Common.Abstractions;

public interface IValidator<T>
{
    ValueTask<Result> ValidateAsync(T model, CancellationToken cancellationToken);
}
