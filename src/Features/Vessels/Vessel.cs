/*
 * Holds a ship's registry, engine and build details along with its vessel type id and home port
 * id. One Create overload makes a new record with Entity.DefaultId; the other rebuilds a record
 * under an existing id. Both copy every argument straight into public settable properties, with no
 * checks and no derived values. Builder is not a constructor parameter, so it stays empty through
 * either Create and can be set only afterwards.
 */
using Domain.Common.Abstractions;
using Domain.Features.VesselTypes;

namespace Domain.Features.Vessels;

public sealed class Vessel : Entity
{
    public string IMONumber { get; set; } = string.Empty;

    public string MMSI { get; set; } = string.Empty;

    public string ShipName { get; set; } = string.Empty;

    public string FormerName { get; set; } = string.Empty;

    public int VesselTypeId { get; set; }

    public string OperatingStatus { get; set; } = string.Empty;

    public bool Flag { get; set; }

    public decimal GrossTonnage { get; set; }

    public decimal DeadWeight { get; set; }

    public int Length { get; set; }

    public int Breadth { get; set; }

    public string EngineType { get; set; } = string.Empty;

    public string EngineModel { get; set; } = string.Empty;

    public string EnginePower { get; set; } = string.Empty;

    public int YearOfBuild { get; set; }

    public string Builder { get; set; } = string.Empty;

    public string ClassificationOfSociety { get; set; } = string.Empty;

    public int HomePortId { get; set; }

    /// <summary>
    /// Set by no constructor here, so it stays null until something assigns it.
    /// </summary>
    public VesselType VesselType { get; set; }

    /// <summary>
    /// Sets no fields, so strings stay empty, numbers zero and Flag false.
    /// </summary>
    private Vessel()
    : base(Entity.DefaultId)
    {
    }

    /// <summary>
    /// Arguments are matched by position. Several neighbours share a type (length and breadth;
    /// engine type, model and power; gross tonnage and deadweight), so a swap in a call still
    /// compiles and silently stores values in the wrong fields.
    /// </summary>
    private Vessel(string imoNumber,
        string mmsi,
        string shipName,
        string formerName,
        int vesselTypeId,
        string operatingStatus,
        bool flag,
        decimal grossTonnage,
        decimal deadWeight,
        int length,
        int breadth,
        string engineType,
        string engineModel,
        string enginePower,
        int yearOfBuild,
        string classificationOfSociety,
        int homePortId)
        : base(Entity.DefaultId)
    {
        IMONumber = imoNumber;
        MMSI = mmsi;
        ShipName = shipName;
        FormerName = formerName;
        VesselTypeId = vesselTypeId;
        OperatingStatus = operatingStatus;
        Flag = flag;
        GrossTonnage = grossTonnage;
        DeadWeight = deadWeight;
        Length = length;
        Breadth = breadth;
        EngineType = engineType;
        EngineModel = engineModel;
        EnginePower = enginePower;
        YearOfBuild = yearOfBuild;
        ClassificationOfSociety = classificationOfSociety;
        HomePortId = homePortId;
    }

    /// <summary>
    /// Identical to the constructor above except that it passes the given id to the base; a new
    /// field must be added to both.
    /// </summary>
    private Vessel(int id,
        string imoNumber,
        string mmsi,
        string shipName,
        string formerName,
        int vesselTypeId,
        string operatingStatus,
        bool flag,
        decimal grossTonnage,
        decimal deadWeight,
        int length,
        int breadth,
        string engineType,
        string engineModel,
        string enginePower,
        int yearOfBuild,
        string classificationOfSociety,
        int homePortId)
        : base(id)
    {
        IMONumber = imoNumber;
        MMSI = mmsi;
        ShipName = shipName;
        FormerName = formerName;
        VesselTypeId = vesselTypeId;
        OperatingStatus = operatingStatus;
        Flag = flag;
        GrossTonnage = grossTonnage;
        DeadWeight = deadWeight;
        Length = length;
        Breadth = breadth;
        EngineType = engineType;
        EngineModel = engineModel;
        EnginePower = enginePower;
        YearOfBuild = yearOfBuild;
        ClassificationOfSociety = classificationOfSociety;
        HomePortId = homePortId;
    }

    /// <summary>
    /// New vessels get Entity.DefaultId.
    /// </summary>
    public static Vessel Create(string imoNumber,
        string mmsi,
        string shipName,
        string formerName,
        int vesselTypeId,
        string operatingStatus,
        bool flag,
        decimal grossTonnage,
        decimal deadWeight,
        int length,
        int breadth,
        string engineType,
        string engineModel,
        string enginePower,
        int yearOfBuild,
        string classificationOfSociety,
        int homePortId)
    {
        return new Vessel(imoNumber, mmsi, shipName, formerName, vesselTypeId, operatingStatus, flag, grossTonnage, deadWeight, length, breadth, engineType, engineModel, enginePower, yearOfBuild, classificationOfSociety, homePortId);
    }

    /// <summary>
    /// Takes the id first, then the same ordered list as the other overload.
    /// </summary>
    public static Vessel Create(int id,
        string imoNumber,
        string mmsi,
        string shipName,
        string formerName,
        int vesselTypeId,
        string operatingStatus,
        bool flag,
        decimal grossTonnage,
        decimal deadWeight,
        int length,
        int breadth,
        string engineType,
        string engineModel,
        string enginePower,
        int yearOfBuild,
        string classificationOfSociety,
        int homePortId)
    {
        return new Vessel(id, imoNumber, mmsi, shipName, formerName, vesselTypeId, operatingStatus, flag, grossTonnage, deadWeight, length, breadth, engineType, engineModel, enginePower, yearOfBuild, classificationOfSociety, homePortId);
    }
}
