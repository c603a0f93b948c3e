/*
 * Settings entity with a cabotage fee percentage and a daily rate, whose Create always needs an
 * id.
 */
using Domain.Common.Abstractions;

namespace Domain.Features.Settings;

public sealed class Setting : Entity
{
    private Setting() : base(DefaultId)
    {
    }

    private Setting(int id, decimal cabotageFeeInPercentage, decimal dailyRate) : base(id)
    {
        CabotageFeeInPercentage = cabotageFeeInPercentage;
        DailyRate = dailyRate;
    }

    public static Setting Create(int id, decimal cabotageFeeInPercentage, decimal dailyRate)
    {
        return new(id, cabotageFeeInPercentage, dailyRate);
    }

    public decimal CabotageFeeInPercentage { get; set; }
    
    public decimal DailyRate { get; set; }

    /// <summary>
    /// Sets both the cabotage fee and the daily rate, with no range check on either.
    /// </summary>
    public void SetNewCabotageFeeInPercentage(decimal cabotageFeeInPercentage, decimal dailyRate)
    {
        CabotageFeeInPercentage = cabotageFeeInPercentage;
        DailyRate = dailyRate;
    }
}
