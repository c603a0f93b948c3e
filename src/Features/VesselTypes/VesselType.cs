/*
 * Represents a vessel type as a single description. Both Create overloads pass through the private
 * constructor, and Ensure.NotNullOrEmpty there rejects a null or empty description before it is
 * stored. The parameterless constructor skips that check and leaves the description empty.
 */
using Domain.Common.Abstractions;
using Shared.Utils.Guards;

namespace Domain.Features.VesselTypes;

public sealed class VesselType : Entity
{
    public string Description { get; private set; } = string.Empty;

    private VesselType() : base(DefaultId) { }

    private VesselType(int id, string description) : base(id)
    {
        Ensure.NotNullOrEmpty(description, nameof(description));

        Description = description;
    }

    public static VesselType Create(string description)
    {
        return new VesselType(DefaultId, description);
    }

    public static VesselType Create(int id, string description)
    {
        return new VesselType(id, description);
    }
}
