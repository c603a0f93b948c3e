/*
 * Agent entity with a code and a name, built through Create. The overload without an id leaves Id
 * at 0, and the other keeps the id it is given.
 */
using Domain.Common.Abstractions;

namespace Domain.Features.Agents;

public sealed class Agent : Entity
{
    /// <summary>
    /// The parameterless constructor leaves Id at 0 and both strings empty.
    /// </summary>
    private Agent() : base(DefaultId)
    {
    }

    private Agent(string code, string name) : base(DefaultId)
    {
        Code = code;
        Name = name;
    }

    private Agent(int id, string code, string name) : base(id)
    {
        Code = code;
        Name = name;
    }

    public static Agent Create(string code, string name)
    {
        return new(code, name);
    }

    public static Agent Create(int id, string code, string name)
    {
        return new(id, code, name);
    }

    public string Code { get; set; } = string.Empty;
    
    public string Name { get; set; } = string.Empty;
}
