/*
 * Checks the user service over a substitute repository. Creation refuses the first broken rule;
 * otherwise it stores the user with the password encrypted. Login refuses missing input and
 * unknown, inactive or locked users, counts wrong passwords until the fifth locks the account, and
 * resets the count on success. CreateStoredUser makes GetByUsernameAsync return the created
 * instance, so counters and lock state changed by one login are seen by the next.
 */
using Domain.Common.Abstractions;
using Domain.Common.Errors;
using Domain.Features.Users;

namespace Domain.Tests;

public class UserServiceTests
{
    private readonly IUserRepository _repository = Substitute.For<IUserRepository>();
    private readonly UserService _service;

    public UserServiceTests()
    {
        _repository.UsernameExistsAsync("taken", Arg.Any<CancellationToken>()).Returns(true);
        _repository.EmailExistsAsync("taken@sea.com", Arg.Any<CancellationToken>()).Returns(true);
        _service = new UserService(_repository);
    }

    private async Task<User> CreateStoredUser(string username, string password, bool isAdmin = false)
    {
        var user = User.Create(username, "Ada Lovelace", $"{username}@sea.com", password, isAdmin, isActive: true);
        // The password doubles as its own confirmation, so the mismatch rule passes.
        var result = await _service.CreateAsync(user, password, CancellationToken.None);
        Assert.True(result.IsSuccess);
        _repository.GetByUsernameAsync(username, Arg.Any<CancellationToken>()).Returns(user);
        return user;
    }

    [Fact]
    public async Task Created_user_is_stored_encrypted_and_logs_in()
    {
        var user = await CreateStoredUser("ada", "Sea2024!");

        _repository.Received(1).Add(user);
        // The stored password differs from the text. Creating a second user with the same text
        // gives another stored value, as a per-call random salt like the one in
        // StringUtils.Encrypt would.
        Assert.NotEqual("Sea2024!", user.Password);
        Assert.NotEqual(user.Password, (await CreateStoredUser("bea", "Sea2024!")).Password);

        var login = await _service.LoginAsync("ada", "Sea2024!", CancellationToken.None);
        Assert.True(login.Result.IsSuccess);
        Assert.Same(user, login.Result.Value);
        // A non-admin is asked to change password after logging in; the admin test below expects
        // the opposite.
        Assert.True(login.RequiresPasswordChange);

        var wrong = await _service.LoginAsync("ada", "Sea2025!", CancellationToken.None);
        Assert.Equal(UserErrors.InvalidLoginPleaseTrackFailedLoginAttempt, wrong.Result.Error);
    }

    /// <summary>
    /// The password rows bound the length: 5 characters is too short and 21 is too long, while 8
    /// ('Sea2024!') and 9 ('Admin2024') pass elsewhere. 'abc' is weak rather than too short, so
    /// strength is expected to be checked before length. A single space counts as a missing full
    /// name.
    /// </summary>
    public static TheoryData<string, string, string, string, string, Error> CreationRefusals => new()
    {
        { "", "Ada", "ada@sea.com", "Sea2024!", "Sea2024!", Error.Required("Username") },
        { "ada", " ", "ada@sea.com", "Sea2024!", "Sea2024!", Error.Required("FullName") },
        { "ada", "Ada", "", "Sea2024!", "Sea2024!", Error.Required("Email") },
        { "ada", "Ada", "ada.sea.com", "Sea2024!", "Sea2024!", Error.InvalidEmail("ada.sea.com") },
        { "ada", "Ada", "ada@sea.com", "", "", Error.Required("Password") },
        { "ada", "Ada", "ada@sea.com", "abc", "abc", UserErrors.WeakPassword },
        { "ada", "Ada", "ada@sea.com", "Sea24", "Sea24", UserErrors.PasswordTooShort },
        { "ada", "Ada", "ada@sea.com", "Sea2024!Sea2024!Sea20", "Sea2024!Sea2024!Sea20", UserErrors.PasswordTooLong },
        { "ada", "Ada", "ada@sea.com", "Sea2024!", "Sea2024?", UserErrors.PasswordMismatch },
        { "taken", "Ada", "ada@sea.com", "Sea2024!", "Sea2024!", UserErrors.UsernameExists },
        { "ada", "Ada", "taken@sea.com", "Sea2024!", "Sea2024!", UserErrors.EmailExists },
    };

    [Theory]
    [MemberData(nameof(CreationRefusals))]
    public async Task Creation_returns_the_first_failing_rule_and_stores_nothing(
        string username, string fullName, string email, string password, string confirmPassword, Error expected)
    {
        // User.Create accepts these bad values without throwing, unlike VesselType.Create, so the
        // rules are left to CreateAsync.
        var user = User.Create(username, fullName, email, password, isAdmin: false, isActive: true);

        var result = await _service.CreateAsync(user, confirmPassword, CancellationToken.None);

        Assert.Equal(expected, result.Error);
        _repository.DidNotReceive().Add(Arg.Any<User>());
    }

    [Fact]
    public async Task Login_refuses_missing_input_unknown_inactive_and_locked_users()
    {
        var inactive = User.Create("sleeper", "Sleeper", "sleeper@sea.com", "Sea2024!", false, isActive: false);
        _repository.GetByUsernameAsync("sleeper", Arg.Any<CancellationToken>()).Returns(inactive);
        var locked = await CreateStoredUser("locked", "Sea2024!");
        locked.Lock();

        // Missing login input names the field in lowercase, and a blank username counts as
        // missing.
        Assert.Equal(Error.Required("username"), (await _service.LoginAsync(" ", "Sea2024!", default)).Result.Error);
        Assert.Equal(Error.Required("password"), (await _service.LoginAsync("ada", "", default)).Result.Error);
        // An unknown username gives plain InvalidLogin, not the error that asks for the failed
        // attempt to be tracked.
        Assert.Equal(UserErrors.InvalidLogin, (await _service.LoginAsync("nobody", "Sea2024!", default)).Result.Error);
        Assert.Equal(UserErrors.AccountInactive, (await _service.LoginAsync("sleeper", "Sea2024!", default)).Result.Error);
        Assert.Equal(UserErrors.AccountLocked, (await _service.LoginAsync("locked", "Sea2024!", default)).Result.Error);
    }

    [Fact]
    public async Task Fifth_wrong_password_locks_the_account()
    {
        var user = await CreateStoredUser("ada", "Sea2024!");

        // Each of the first four wrong passwords raises NoOfFailedLoginAttempts by one, from 1 to
        // 4, on the stored instance.
        for (var attempt = 1; attempt <= 4; attempt++)
        {
            var login = await _service.LoginAsync("ada", "wrong1", default);
            Assert.Equal(UserErrors.InvalidLoginPleaseTrackFailedLoginAttempt, login.Result.Error);
            Assert.Equal(attempt, user.NoOfFailedLoginAttempts);
        }

        // The fifth wrong password asks for the account to be locked and leaves it locked, so even
        // the right password is refused afterwards.
        var fifth = await _service.LoginAsync("ada", "wrong1", default);
        Assert.Equal(UserErrors.InvalidLoginPleaseLockAccount, fifth.Result.Error);
        Assert.True(user.IsAccountLocked);
        Assert.Equal(UserErrors.AccountLocked, (await _service.LoginAsync("ada", "Sea2024!", default)).Result.Error);
    }

    [Fact]
    public async Task Successful_login_resets_failed_attempts_and_admins_keep_their_password()
    {
        var admin = await CreateStoredUser("root", "Admin2024", isAdmin: true);
        // One wrong attempt leaves a count of 1, which the successful login below must clear to 0.
        await _service.LoginAsync("root", "wrong1", default);

        var login = await _service.LoginAsync("root", "Admin2024", default);

        Assert.True(login.Result.IsSuccess);
        Assert.False(login.RequiresPasswordChange);
        Assert.Equal(0, admin.NoOfFailedLoginAttempts);
    }

    [Fact]
    public async Task Set_up_and_existence_are_answered_by_the_repository()
    {
        _repository.IsInitialized().Returns(true);
        _repository.IsInitializedAsync(Arg.Any<CancellationToken>()).Returns(true);
        _repository.ExistsAsync(100, Arg.Any<CancellationToken>()).Returns(true);

        Assert.True(_service.IsInitialized());
        Assert.True(await _service.IsInitializedAsync(default));
        Assert.True(await _service.ExistsAsync(100, default));
        // Id 7 is not set up, so the substitute answers false.
        Assert.False(await _service.ExistsAsync(7, default));
    }
}
