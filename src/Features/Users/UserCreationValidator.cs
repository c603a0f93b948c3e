/*
 * Checks a not-yet-saved User against creation rules in a fixed order and returns the first
 * failure. Field presence and email format come first, then password strength, length and
 * confirmation, then the repository lookups for a taken username or email. The local checks all
 * run before any database query. The password checks read the raw text, so this has to run before
 * User.NewPassword encrypts it.
 */
using Domain.Common.Abstractions;
using Domain.Common.Errors;
using Shared.Utils;

namespace Domain.Features.Users;

internal sealed class UserCreationValidator : IValidator<User>
{
    private readonly     IUserRepository _userRepository;
    private readonly string          _confirmPassword;

    public UserCreationValidator(IUserRepository userRepository, string confirmPassword)
    {
        _userRepository = userRepository;
        _confirmPassword = confirmPassword;
    }

    public async ValueTask<Result> ValidateAsync(User model, CancellationToken cancellationToken)
    {
        if (string.IsNullOrWhiteSpace(model.Username))
            return Error.Required(nameof(model.Username));

        if (string.IsNullOrWhiteSpace(model.FullName))
            return Error.Required(nameof(model.FullName));

        if (string.IsNullOrWhiteSpace(model.Email))
            return Error.Required(nameof(model.Email));

        if (!StringUtils.IsEmail(model.Email))
            return Error.InvalidEmail(model.Email);

        if (string.IsNullOrWhiteSpace(model.Password))
            return Error.Required(nameof(model.Password));

        if (!StringUtils.ContainsNumber(model.Password))
            return UserErrors.WeakPassword;

        // Length is counted after trimming: "  abc12  " counts as 5 and is rejected as too short,
        // while exactly 6 to 20 trimmed characters pass.
        if (model.Password.Trim().Length < 6)
            return UserErrors.PasswordTooShort;

        if (model.Password.Trim().Length > 20)
            return UserErrors.PasswordTooLong;

        // Compares the untrimmed text ordinally and case-sensitively, so a trailing space in only
        // one of the two values is a mismatch.
        if (!model.Password.Equals(_confirmPassword))
            return UserErrors.PasswordMismatch;

        if (await _userRepository.UsernameExistsAsync(model.Username, cancellationToken))
            return UserErrors.UsernameExists;

        if (await _userRepository.EmailExistsAsync(model.Email, cancellationToken))
            return UserErrors.EmailExists;


        return Result.Success();
    }
}
