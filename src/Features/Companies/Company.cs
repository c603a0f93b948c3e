/*
 * Company entity with a short name and a full name, created through Create. Without an id it gets
 * Id 0 from DefaultId, and with one it keeps that id.
 */
using Domain.Common.Abstractions;

namespace Domain.Features.Companies;

public sealed class Company : Entity
{
    private Company() : base(DefaultId)
    {
    }

    private Company(string shortName, string fullName) : base(DefaultId)
    {
        ShortName = shortName;
        FullName = fullName;
    }

    private Company(int id, string shortName, string fullName) : base(id)
    {
        ShortName = shortName;
        FullName = fullName;
    }

    public static Company Create(string shortName, string fullName)
    {
        return new(shortName, fullName);
    }

    public static Company Create(int id, string shortName, string fullName)
    {
        return new(id, shortName, fullName);
    }

    /// <summary>
    /// The setters are public, so the names can change after creation with no checks.
    /// </summary>
    public string ShortName { get; set; } = string.Empty;
    
    public string FullName { get; set; } = string.Empty;
}
