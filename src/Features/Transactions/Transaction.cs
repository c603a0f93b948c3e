/*
 * Holds one invoice record that ties a vessel, a company and a creating user to delivery places
 * and dates, and derives its money totals from a daily rate, a day count and a cabotage
 * percentage. Both static Create overloads go through private constructors, and so does Update;
 * every path ends in SetDefaults, the one place where fields and derived amounts are assigned. A
 * new record starts with Entity.DefaultId and stamps CreatedBy and DateCreated. The id-taking
 * overload rebuilds an existing record and stamps ModifiedBy.
 */
using Domain.Common.Abstractions;
using Domain.Features.Vessels;
using Domain.Features.Users;
using Domain.Features.Companies;

namespace Domain.Features.Transactions;

public sealed class Transaction : Entity
{
    public int VesselId { get; set; }

    public string InvoiceNumber { get; set; } = string.Empty;

    public int CompanyId { get; set; }

    public string TimeCharter { get; set; } = string.Empty;

    public string PlaceOfDelivery { get; set; } = string.Empty;

    public string PlaceOfReDelivery { get; set; } = string.Empty;

    public DateTime DateOfDelivery { get; set; }

    public DateTime? DateOfReDelivery { get; set; }

    public int DurationOfContractInDays { get; set; }

    public decimal DailyRate { get; set; }

    public decimal TotalInvoiceAmount { get; set; }

    public decimal CabotageFee { get; set; }

    public decimal ExchangeRate { get; set; }

    public int CreatedBy { get; set; }

    public DateTime DateCreated { get; set; }

    public int? ModifiedBy { get; set; }

    public DateTime? DateModified { get; set; }

    /// <summary>
    /// Navigation properties are set by no constructor or method here, so they stay null until
    /// something assigns them.
    /// </summary>
    public Vessel Vessel { get; set; }

    public Company Company { get; set; }

    public User CreatedByUser { get; set; }

    /// <summary>
    /// Recomputes TotalInvoiceAmount and CabotageFee from the new rate, day count and percentage,
    /// so callers must pass the full set of values and not only the changed ones. CreatedBy and
    /// DateCreated are left as they were.
    /// </summary>
    public void Update(string invoiceNumber, int vesselId, int companyId, string timeCharter,string placeOfDelivery,string placeOfRedelivery, DateTime dateOfDelivery, DateTime? dateOfReDelivery, int durationOfContractInDays, decimal dailyRate, decimal cabotageFeeInPercentage, decimal exchangeRate, int modifiedBy)
    {
        SetDefaults(invoiceNumber, vesselId, companyId, timeCharter,placeOfDelivery,placeOfRedelivery, dateOfDelivery, dateOfReDelivery, durationOfContractInDays, dailyRate, cabotageFeeInPercentage, exchangeRate);
        ModifiedBy = modifiedBy;
        DateModified = DateTime.UtcNow;
    }

    /// <summary>
    /// Sets no fields, so strings stay empty, numbers zero and dates default; the derived totals
    /// are not computed on this path.
    /// </summary>
    private Transaction()
          : base(Entity.DefaultId)
    {
    }

    /// <summary>
    /// Used for new records: the id is Entity.DefaultId and the creation stamp is set in UTC.
    /// </summary>
    private Transaction(string invoiceNumber,
       int vesselId,
       int companyId,
       string timeCharter,
       string placeOfDelivery,
       string placeOfRedelivery,
       DateTime dateOfDelivery,
       DateTime? dateOfReDelivery,
       int durationOfContractInDays,
       decimal dailyRate,
       decimal cabotageFeeInPercentage,
       decimal exchangeRate,
       int createdBy)
       : base(Entity.DefaultId)
    {
        SetDefaults(invoiceNumber, vesselId, companyId, timeCharter, placeOfDelivery, placeOfRedelivery, dateOfDelivery, dateOfReDelivery, durationOfContractInDays, dailyRate, cabotageFeeInPercentage, exchangeRate);
        CreatedBy = createdBy;
        DateCreated = DateTime.UtcNow;
    }

    /// <summary>
    /// Rebuilds a record under an existing id and records the caller as ModifiedBy.
    /// </summary>
    private Transaction(int id,
        string invoiceNumber,
      int vesselId,
      int companyId,
      string timeCharter,
      string placeOfDelivery,
      string placeOfRedelivery,
      DateTime dateOfDelivery,
      DateTime? dateOfReDelivery,
      int durationOfContractInDays,
      decimal dailyRate,
      decimal cabotageFeeInPercentage,
      decimal exchangeRate,
      int updatedBy)
      : base(id)
    {
        SetDefaults(invoiceNumber, vesselId, companyId, timeCharter, placeOfDelivery, placeOfRedelivery, dateOfDelivery, dateOfReDelivery, durationOfContractInDays, dailyRate, cabotageFeeInPercentage, exchangeRate);
        ModifiedBy = updatedBy;
        DateCreated = DateTime.UtcNow;
    }

    public static Transaction Create(string invoiceNumber,
        int vesselId,
         int companyId,
         string timeCharter,
         string placeOfDelivery,
       string placeOfRedelivery,
         DateTime dateOfDelivery,
         DateTime? dateOfReDelivery,
         int durationOfContractInDays,
         decimal dailyRate,
       decimal cabotageFeeInPercentage,
         decimal exchangeRate,
         int createdBy)
    {
        return new Transaction(invoiceNumber, vesselId, companyId, timeCharter, placeOfDelivery, placeOfRedelivery, dateOfDelivery, dateOfReDelivery, durationOfContractInDays, dailyRate, cabotageFeeInPercentage, exchangeRate, createdBy);
    }

    public static Transaction Create(int id,
        string invoiceNumber,
         int vesselId,
         int companyId,
         string timeCharter,
            string placeOfDelivery,
       string placeOfRedelivery,
         DateTime dateOfDelivery,
         DateTime? dateOfReDelivery,
         int durationOfContractInDays,
         decimal dailyRate,
       decimal cabotageFeeInPercentage,
         decimal exchangeRate,
         int updatedBy)
    {
        return new Transaction(id, invoiceNumber, vesselId, companyId, timeCharter,placeOfDelivery, placeOfRedelivery, dateOfDelivery, dateOfReDelivery, durationOfContractInDays, dailyRate, cabotageFeeInPercentage, exchangeRate, updatedBy);
    }


    /// <summary>
    /// Sole assignment point for both constructors and Update, so a new field or derived amount
    /// added here reaches every path. No argument is checked: empty strings, negative days or
    /// rates, and a null re-delivery date are stored as given.
    /// </summary>
    private void SetDefaults(string invoiceNumber,
        int vesselId,
        int companyId,
        string timeCharter,
        string placeOfDelivery,
        string placeOfRedelivery,
        DateTime dateOfDelivery,
        DateTime? dateOfReDelivery,
        int durationOfContractInDays,
        decimal dailyRate,
        decimal cabotageFeeInPercentage,
        decimal exchangeRate)
    {
        InvoiceNumber = invoiceNumber;
        VesselId = vesselId;
        CompanyId = companyId;
        TimeCharter = timeCharter;
        PlaceOfDelivery = placeOfDelivery;
        PlaceOfReDelivery = placeOfRedelivery;
        DateOfDelivery = dateOfDelivery;
        DateOfReDelivery = dateOfReDelivery;
        DurationOfContractInDays = durationOfContractInDays;
        DailyRate = dailyRate;
        // Worked example: daily rate 1500 over 30 days gives 45000; DateOfReDelivery plays no
        // part, and 0 days gives 0.
        TotalInvoiceAmount = dailyRate * durationOfContractInDays;
        // Reads TotalInvoiceAmount, so it must run after the line above. Dividing the percentage
        // by 100 turns it into a fraction: 2 becomes 0.02, and 0.02 × 45000 gives 900.
        CabotageFee = (cabotageFeeInPercentage / 100) * TotalInvoiceAmount;
        ExchangeRate = exchangeRate;
    }
}
