/*
 * Storage contract for a single Setting, which is fetched without any key and then written back.
 */
namespace Domain.Features.Settings;

public interface ISettingRepository
{
    ValueTask<Setting> GetAsync(CancellationToken cancellationToken);

    ValueTask UpdateAsync(Setting setting, CancellationToken cancellationToken);
}
