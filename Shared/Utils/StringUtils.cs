using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;

namespace Shared.Utils;

public static class StringUtils
{
    /// <summary>
    /// One-way: the SHA-256 hash of the text, as hex. The same text always gives the same result, so a
    /// password is checked by encrypting the input and comparing.
    /// </summary>
    public static string Encrypt(string value)
    {
        return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(value)));
    }

    public static bool IsEmail(string value)
    {
        return MailAddress.TryCreate(value, out var address) && address.Address == value;
    }

    public static bool ContainsNumber(string value)
    {
        return value.Any(char.IsDigit);
    }
}
