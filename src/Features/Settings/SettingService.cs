/*
 * Forwards reads and writes of the single Setting to the repository without checking values, so no
 * limits on the fee or the daily rate are applied here.
 */
namespace Domain.Features.Settings;

public sealed class SettingService(ISettingRepository settingRepository)
{
    private readonly ISettingRepository _settingRepository = settingRepository;

    public async ValueTask<Setting> GetAsync(CancellationToken cancellationToken)
    {
        return await _settingRepository.GetAsync(cancellationToken);
    }

    public async ValueTask UpdateAsync(Setting setting, CancellationToken cancellationToken)
    {
        await _settingRepository.UpdateAsync(setting, cancellationToken);
    }
}
