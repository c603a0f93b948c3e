using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;

namespace Shared.Utils;

public static class StringUtils
{
    /// <summary>
    /// One-way and salted: a new random salt and the PBKDF2 (SHA-256) hash of the text with it, as hex,
    /// joined by a colon. The same text gives another result each time, so check it with <see cref="Verify"/>.
    /// </summary>
    public static string Encrypt(string value)
    {
        var salt = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
        return $"{salt}:{Hash(value, salt)}";
    }

    /// <summary>
    /// Whether the text is the one that <see cref="Encrypt"/> turned into the encrypted value.
    /// </summary>
    public static bool Verify(string value, string encrypted)
    {
        var salt = encrypted.Split(':')[0];
        var expected = $"{salt}:{Hash(value, salt)}";
        return CryptographicOperations.FixedTimeEquals(Encoding.UTF8.GetBytes(expected), Encoding.UTF8.GetBytes(encrypted));
    }

    private static string Hash(string value, string salt)
    {
        return Convert.ToHexString(Rfc2898DeriveBytes.Pbkdf2(value, Encoding.UTF8.GetBytes(salt), 600_000, HashAlgorithmName.SHA256, 32));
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
