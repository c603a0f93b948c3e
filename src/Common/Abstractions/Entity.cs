/*
 * Base for every domain entity here, holding an integer Id that is set once at construction.
 */
namespace Domain.Common.Abstractions;

public abstract class Entity
{
    protected static readonly int DefaultId = default;

    public int Id { get; init; }

    protected Entity(int id)
    {
        Id = id;
    }
}
