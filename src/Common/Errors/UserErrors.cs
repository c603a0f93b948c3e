/*
 * Fixed errors for password, username and email uniqueness, login and account-status checks, each
 * held as a single shared instance.
 */
using Domain.Common.Abstractions;

namespace Domain.Common.Errors;

public static class UserErrors
{
    /// <summary>
    /// PasswordTooShort and PasswordTooLong state their limits, 6 and 20 characters, only in the
    /// message text, so any code that returns them must apply the same bounds for the text to hold.
    /// </summary>
    public static readonly Error PasswordTooShort = new(
        "Users.PasswordTooShort",
        "The password provided is too short, please use at least 6 characters.");
    
    public static readonly Error PasswordTooLong = new(
        "Users.PasswordTooLong",
        "The password provided is too long, please make it less than 20 characters.");

    public static readonly Error WeakPassword = new(
        "Users.WeakPassword",
        "The password provided is weak, please make it a mix of character, number and special character.");
    
    public static readonly Error PasswordMismatch = new(
        "Users.PasswordMismatch",
        "Password mismatch.");

    /// <summary>
    /// UsernameExists and EmailExists are separate errors, so a caller can report which of the two
    /// values is already taken.
    /// </summary>
    public static readonly Error UsernameExists = new(
        "Users.UsernameExists",
        "There is already another user with this username.");
    
    public static readonly Error EmailExists = new(
        "Users.EmailExists",
        "There is already another user with this email.");

    /// <summary>
    /// The three invalid-login errors share one description and differ only in code, so a caller
    /// branches on the code while the user reads the same text.
    /// </summary>
    public static readonly Error InvalidLogin = new(
        "Users.InvalidLogin",
        "Invalid login details.");
    
    public static readonly Error InvalidLoginPleaseTrackFailedLoginAttempt = new(
        "Users.InvalidLoginPleaseTrackFailedLoginAttempt",
        "Invalid login details.");
    
    public static readonly Error InvalidLoginPleaseLockAccount = new(
        "Users.InvalidLoginPleaseLockAccount",
        "Invalid login details.");

    /// <summary>
    /// TransactionServiceValidator returns this when the user updating a transaction (ModifiedBy), or
    /// on an add its creator (CreatedBy), matches no user.
    /// </summary>
    public static readonly Error NotFound = new(
        "Users.NotFound", 
        "User not found.");
    
    /// <summary>
    /// AccountLocked sends the user to password recovery, while AccountInactive sends them to an
    /// admin.
    /// </summary>
    public static readonly Error AccountLocked = new(
        "Users.AccountLocked", 
        "Account is locked, please use password recovery option.");
    
    public static readonly Error AccountInactive = new(
        "Users.AccountInactive", 
        "Account is disabled, please contact admin.");
}
