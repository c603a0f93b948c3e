/*
 * Pairs a login's user result with a flag, false by default, that asks for a password change.
 */
using Domain.Common.Abstractions;

namespace Domain.Features.Users;

public sealed record LoginResult(Result<User> Result, bool RequiresPasswordChange = false);
