/*
 * Handles account creation and login on top of the user repository. Creation validates the raw
 * password, then encrypts it, then adds the user. Login checks its inputs, looks the user up,
 * refuses inactive or locked accounts, and then verifies the password. A failed check raises a
 * failure counter until the account locks; a successful one resets the counter. Login changes the
 * User object in memory, and no save call is made here.
 */
using Domain.Common.Errors;
using Domain.Common.Abstractions;
using Shared.Utils;

namespace Domain.Features.Users;

public sealed class UserService
{
    private readonly IUserRepository _userRepository;

    public UserService(IUserRepository userRepository)
    {
        _userRepository = userRepository;
    }

    public async ValueTask<bool> IsInitialized(CancellationToken cancellationToken)
    {
        return await _userRepository.IsInitializedAsync(cancellationToken);
    }

    public async ValueTask<Result> CreateAsync(User user, string confirmPassword, CancellationToken cancellationToken)
    {
        var userCreationValidator = new UserCreationValidator(_userRepository, confirmPassword);
        var validationResult = await userCreationValidator.ValidateAsync(user, cancellationToken);

        if (validationResult.HasError)
            return validationResult;

        // Encryption happens after validation because the validator inspects the plain password;
        // swapping these lines would make it validate the encrypted text.
        user.NewPassword(user.Password);
        // Add is called synchronously and its result is not inspected; Success is returned
        // afterwards regardless.
        _userRepository.Add(user);

        return Result.Success();
    }

    public async ValueTask<bool> IsInitializedAsync(CancellationToken cancellationToken)
    {
        return await _userRepository.IsInitializedAsync(cancellationToken);
    }

    public bool IsInitialized()
    {
        return _userRepository.IsInitialized();
    }

    public async ValueTask<LoginResult> LoginAsync(string username,
        string password,
        CancellationToken cancellationToken)
    {
        if (string.IsNullOrWhiteSpace(username))
            return new LoginResult(Result.Failure<User>(Error.Required("username")));

        if (string.IsNullOrWhiteSpace(password))
            return new LoginResult(Result.Failure<User>(Error.Required("password")));

        var user = await _userRepository.GetByUsernameAsync(username, cancellationToken);

        if (user is null)
            return new LoginResult(Result.Failure<User>(UserErrors.InvalidLogin));

        if (!user.IsActive)
            return new LoginResult(Result.Failure<User>(UserErrors.AccountInactive));

        // Locked accounts are refused before the password is checked, so a correct password cannot
        // unlock them through this method.
        if (user.IsAccountLocked)
            return new LoginResult(Result.Failure<User>(UserErrors.AccountLocked));

        if (!StringUtils.Verify(password, user.Password))
        {
            // With 0 to 3 prior failures the counter goes up to 1 to 4. When the count is already
            // 4, the next wrong password locks the account without raising the counter, so the
            // fifth consecutive failure locks it.
            if (user.NoOfFailedLoginAttempts < 4)
            {
                user.IncreaseNoOfFailedLoginAttempts();

                return new LoginResult(Result.Failure<User>(UserErrors.InvalidLoginPleaseTrackFailedLoginAttempt));
            }

            user.Lock();

            return new LoginResult(Result.Failure<User>(UserErrors.InvalidLoginPleaseLockAccount));
        }

        // A successful login clears the failure count and lock flag; the returned flag tells the
        // caller whether a password change is due.
        user.ResetNoOfFailedLoginAttempts();
        user.UnLock();

        return new LoginResult(Result.Success(user), user.MustChangePasswordAtLogin);
    }

    public async ValueTask<bool> ExistsAsync(int id, CancellationToken cancellationToken)
    {
        return await _userRepository.ExistsAsync(id, cancellationToken);
    }
}
