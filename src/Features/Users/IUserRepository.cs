/*
 * Storage contract for users, covering initialization checks, username and email uniqueness,
 * adding, lookup by username, failed-login counting, password and account-status changes, and
 * existence by id.
 */
using Domain.Common.Abstractions;

namespace Domain.Features.Users;

public interface IUserRepository
{
    ValueTask<bool> IsInitializedAsync(CancellationToken cancellationToken);

    bool IsInitialized();

    ValueTask<bool> UsernameExistsAsync(string username, CancellationToken cancellationToken);

    ValueTask<bool> EmailExistsAsync(string email, CancellationToken cancellationToken);

    void Add(User user);

    ValueTask<User> GetByUsernameAsync(string username, CancellationToken cancellationToken);

    ValueTask<Result> IncreaseNoOfFailedLogInAttemptsByOneAsync(int userId);

    ValueTask<Result> ChangePasswordAsync(int userId, string newPassword);

    /// <summary>
    /// Takes no status value, so the resulting status is left to the implementation.
    /// </summary>
    ValueTask<Result> ChangeAccountStatusAsync(int userId);
    
    ValueTask<bool> ExistsAsync(int id, CancellationToken cancellationToken);
}
