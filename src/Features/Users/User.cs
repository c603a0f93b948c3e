/*
 * Holds an account's identity, password, admin and active flags, and its lockout state. The
 * account is changed only through methods, and all but UpdateLastLogin also stamp ModifiedAtUtc.
 * Create stores the password exactly as given. NewPassword is the step that stores it encrypted
 * through StringUtils.Encrypt, so a caller creating a user must call it before saving.
 */
using Shared.Utils;
using Domain.Common.Abstractions;

namespace Domain.Features.Users;

public sealed class User : Entity
{
    public string Username { get; private set; } = string.Empty;

    public string FullName { get; private set; } = string.Empty;

    public string Email { get; private set; } = string.Empty;

    /// <summary>
    /// After Create this holds the raw text passed in; it holds the encrypted form only once
    /// NewPassword has run.
    /// </summary>
    public string Password { get; private set; } = string.Empty;

    /// <summary>
    /// Takes no values, so flags are false and CreatedAtUtc is default.
    /// </summary>
    private User()
    : base(Entity.DefaultId)
    {
    }

    public DateTime CreatedAtUtc { get; private set; }

    public DateTime? LastLoggedInAtUtc { get; private set; }

    public bool IsAdmin { get; private set; }

    public bool IsActive { get; private set; }

    public bool MustChangePasswordAtLogin { get; private set; }

    public bool IsAccountLocked { get; private set; }

    public int NoOfFailedLoginAttempts { get; private set; }

    public DateTime? ModifiedAtUtc { get; private set; }

    /// <summary>
    /// Flips the flag rather than setting it, so calling it twice restores the original status.
    /// </summary>
    public void ReverseActiveStatus()
    {
        IsActive = !IsActive;
        UpdateModifiedDate();
    }

    public void Lock()
    {
        IsAccountLocked = true;
        UpdateModifiedDate();
    }

    public void UnLock()
    {
        IsAccountLocked = false;
        UpdateModifiedDate();
    }

    public void IncreaseNoOfFailedLoginAttempts()
    {
        NoOfFailedLoginAttempts++;
        UpdateModifiedDate();
    }

    public void ResetNoOfFailedLoginAttempts()
    {
        NoOfFailedLoginAttempts = 0;
        UpdateModifiedDate();
    }

    /// <summary>
    /// The only mutator that leaves ModifiedAtUtc untouched.
    /// </summary>
    public void UpdateLastLogin()
    {
        LastLoggedInAtUtc = DateTime.UtcNow;
    }

    public void ToggleChangePasswordOnNextLogin(bool mustChangePasswordAtLogin)
    {
        MustChangePasswordAtLogin = mustChangePasswordAtLogin;
        UpdateModifiedDate();
    }

    /// <summary>
    /// Stores the encrypted form of the given text, so passing an already-encrypted value encrypts
    /// it again.
    /// </summary>
    public void NewPassword(string password)
    {
        Password = StringUtils.Encrypt(password);
        UpdateModifiedDate();
    }

    private User(string username, string fullName, string email, string password, bool isAdmin, bool isActive)
    : base(Entity.DefaultId)
    {
        Username = username;
        FullName = fullName;
        Email = email;
        Password = password;
        IsAdmin = isAdmin;
        IsActive = isActive;
        CreatedAtUtc = DateTime.UtcNow;
        // Non-admin accounts are created needing a password change at first login; admin accounts
        // are not.
        MustChangePasswordAtLogin = !isAdmin;
        IsAccountLocked = false;
        NoOfFailedLoginAttempts = 0;
    }

    public static User Create(string username, string fullName, string email, string password, bool isAdmin, bool isActive)
    {
        return new User(username, fullName, email, password, isAdmin, isActive);
    }

    private void UpdateModifiedDate() { ModifiedAtUtc = DateTime.UtcNow; }
}
