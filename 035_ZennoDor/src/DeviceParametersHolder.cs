using System.Collections.Generic;
using ZennoDor.Modules.DeviceDataHandler;

/// <summary>
/// Группа параметров устройства вместе с её записями
/// </summary>
internal sealed class DeviceParametersHolder
{
    /// <summary>
    /// Группа параметров
    /// </summary>
    public DeviceParametersGroup ParametersGroup;

    /// <summary>
    /// Записи группы
    /// </summary>
    public List<DeviceParameterBinding> Entries;

    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="parametersGroup">группа параметров</param>
    public DeviceParametersHolder(DeviceParametersGroup parametersGroup)
    {
        // The group is stored as passed, without a null check; Entries is not set here and stays
        // null until assigned.
        ParametersGroup = parametersGroup;
    }
}
