/*
 * Port entity with only a name. Create without an id gives Id 0, Create with an id keeps it, and
 * the parameterless constructor leaves the name empty.
 */
using Domain.Common.Abstractions;

namespace Domain.Features.Ports;

public sealed class Port : Entity
{
    private Port() : base(DefaultId)
    {
    }

    private Port(string name) : base(DefaultId)
    {
        Name = name;
    }

    private Port(int id, string name) : base(id)
    {
        Name = name;
    }

    public static Port Create(string name)
    {
        return new(name);
    }

    public static Port Create(int id, string name)
    {
        return new(id, name);
    }

    public string Name { get; set; } = string.Empty;
}
