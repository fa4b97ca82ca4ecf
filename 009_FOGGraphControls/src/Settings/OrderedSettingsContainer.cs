/*
 * Keeps child settings in an order that can be changed one step at a time and is stored with the
 * children's own values. WriteSettingsToProvider saves the names in list order as one
 * semicolon-separated string under "Order". ReadSettingsFromProvider reads the children first,
 * then rearranges SettingList to match that string.
 */
using System.Collections.Generic;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Контейнер настроек, порядок элементов которого задает пользователь; порядок хранится вместе с настройками.
    /// </summary>
    internal class OrderedSettingsContainer : FOGSettingContainer, IOrderedSettingsContainer
    {
        private const string ORDER_PROPERTY_NAME = "Order";

        public OrderedSettingsContainer(string settingName)
            : base(settingName)
        {
        }

        public IEnumerable<IBaseSetting> OrderedSettingsContainers
        {
            get { return Settings; }
        }

        public void MoveUp(string settingName)
        {
            Move(settingName, -1);
        }

        public void MoveDown(string settingName)
        {
            Move(settingName, 1);
        }

        /// <summary>
        /// Moves by removing and reinserting. For [A, B, C], MoveUp("B") gives index 1, newIndex 0
        /// and the list [B, A, C]. MoveUp("A") gives newIndex -1 and changes nothing, and an
        /// unknown name is ignored as well.
        /// </summary>
        private void Move(string settingName, int shift)
        {
            IBaseSetting setting = GetSetting(settingName);
            if (setting == null)
                return;
            int index = SettingList.IndexOf(setting);
            int newIndex = index + shift;
            if (newIndex < 0 || newIndex >= SettingList.Count)
                return;
            SettingList.RemoveAt(index);
            SettingList.Insert(newIndex, setting);
        }

        public override void ReadSettingsFromProvider(ILongitudinalProfileSettingProvider provider)
        {
            base.ReadSettingsFromProvider(provider);
            string order = provider.GetValue(TaskID, ORDER_PROPERTY_NAME, string.Empty);
            if (string.IsNullOrEmpty(order))
                return;
            // position counts only names that were found, so the listed children move to the front
            // in string order and unlisted ones keep their old relative order behind them. For [A,
            // B, C] and "C;X;A", C goes to 0, X is skipped and A goes to 1, giving [C, A, B].
            int position = 0;
            foreach (string name in order.Split(';'))
            {
                IBaseSetting setting = GetSetting(name);
                if (setting == null)
                    continue;
                SettingList.Remove(setting);
                SettingList.Insert(position++, setting);
            }
        }

        public override void WriteSettingsToProvider(ILongitudinalProfileSettingProvider provider)
        {
            base.WriteSettingsToProvider(provider);
            List<string> names = new List<string>();
            foreach (IBaseSetting setting in SettingList)
                names.Add(((BaseSetting)setting).SettingName);
            provider.SetValue(TaskID, ORDER_PROPERTY_NAME, string.Join(";", names));
        }

        protected override IBaseSetting GetTemplate()
        {
            return new OrderedSettingsContainer(SettingName);
        }
    }
}
