/*
 * Checks Result and Result<T>: a value converts to success, and a null value converts to a failure
 * carrying Error.NullValue whose Value throws. An Error converts to a failed Result through its
 * implicit operator.
 */
using Domain.Common.Abstractions;
using Domain.Common.Errors;

namespace Domain.Tests;

public class ResultTests
{
    [Fact]
    public void Outcomes_carry_success_failure_and_value()
    {
        Result<string> success = "Tanker";
        Result<string> fromNull = (string)null!;
        Result fromError = UserErrors.WeakPassword;

        Assert.True(success.IsSuccess);
        Assert.Equal("Tanker", success.Value);
        Assert.True(fromNull.HasError);
        Assert.Equal(Error.NullValue, fromNull.Error);
        Assert.Throws<InvalidOperationException>(() => fromNull.Value);
        Assert.True(fromError.HasError);
        Assert.Equal(UserErrors.WeakPassword, fromError.Error);
        Assert.True(Result.Success().IsSuccess);
    }
}
