namespace Shared.Utils.Guards;

public static class Ensure
{
    /// <summary>
    /// Throws an ArgumentException naming the parameter when the value is null or empty.
    /// </summary>
    public static void NotNullOrEmpty(string? value, string paramName)
    {
        if (string.IsNullOrEmpty(value))
            throw new ArgumentException($"{paramName} cannot be null or empty.", paramName);
    }
}
