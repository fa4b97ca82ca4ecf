using System.Collections.Generic;

namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// A setting container whose sub-settings keep an order the user can change.
    /// </summary>
    public interface IOrderedSettingsContainer : ISettingContainer
    {
        /// <summary>
        /// The sub-settings in their order.
        /// </summary>
        IEnumerable<IBaseSetting> OrderedSettingsContainers { get; }

        void MoveUp(string settingName);

        void MoveDown(string settingName);
    }
}
