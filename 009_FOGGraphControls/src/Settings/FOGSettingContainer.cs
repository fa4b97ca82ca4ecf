/*
 * Holds named sub-settings in a list that keeps insertion order and passes reset, provider reads
 * and writes, and disposal on to each child. The constructor calls the virtual LoadContent and
 * then InitailizeOwnDefaults, so derived classes add their children and then set those children's
 * defaults. Names come from BaseSetting.SettingName. Adding a name that is already present
 * replaces that entry in place and makes this container its Parent. Assign rebuilds the list in
 * the source's order, reusing same-named children of the same type.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Контейнер настроек: именованные вложенные настройки в порядке добавления.
    /// </summary>
    public abstract class FOGSettingContainer : BaseSetting, ISettingContainer
    {
        /// <summary>
        /// A child that is not a BaseSetting has a null name, so such children all match one
        /// another in lookups and replacements.
        /// </summary>
        private readonly List<IBaseSetting> m_settings = new List<IBaseSetting>();

        protected FOGSettingContainer(string settingName)
            : base(settingName)
        {
            // These virtual calls run before any derived constructor body, so overrides may use
            // only what LoadContent itself creates.
            LoadContent();
            InitailizeOwnDefaults();
        }

        /// <summary>
        /// Вложенные настройки в их порядке.
        /// </summary>
        public IEnumerable<IBaseSetting> Settings
        {
            // Returns a copy, so callers cannot change the list and their enumeration survives
            // later changes.
            get { return m_settings.ToArray(); }
        }

        protected List<IBaseSetting> SettingList
        {
            get { return m_settings; }
        }

        /// <summary>
        /// Загружает настройки контейнера настроек.
        /// </summary>
        public virtual void LoadContent()
        {
        }

        /// <summary>
        /// Удаляет все вложенные настройки.
        /// </summary>
        public virtual void ClearSettings()
        {
            // Each child is disposed before the list is emptied, so the removed children must not
            // be used afterwards.
            foreach (IBaseSetting setting in m_settings)
                setting.Dispose();
            m_settings.Clear();
        }

        public void AddSetting(IBaseSetting setting)
        {
            if (setting == null)
                return;
            string name = GetName(setting);
            // For example, with Line at index 2, adding a new Line puts it at index 2 and keeps
            // the order of the others.
            int index = m_settings.FindIndex(s => GetName(s) == name);
            if (setting is BaseSetting baseSetting)
                baseSetting.Parent = this;
            if (index >= 0)
                m_settings[index] = setting;
            else
                m_settings.Add(setting);
        }

        /// <summary>
        /// Добавляет настройки, заданные через их интерфейс.
        /// </summary>
        public void AddSetting(object setting)
        {
            // A non-null object that is not an IBaseSetting throws InvalidCastException; null
            // reaches the other overload and is ignored.
            AddSetting((IBaseSetting)setting);
        }

        public IBaseSetting GetSetting(string settingName)
        {
            // Returns the first match, or null when no child has the name.
            return m_settings.FirstOrDefault(s => GetName(s) == settingName);
        }

        public bool ContainsSetting(string settingName)
        {
            return GetSetting(settingName) != null;
        }

        public void RemoveSetting(string settingName)
        {
            IBaseSetting setting = GetSetting(settingName);
            // The removed child is neither disposed nor detached from its Parent.
            if (setting != null)
                m_settings.Remove(setting);
        }

        public int SettingCount
        {
            get { return m_settings.Count; }
        }

        /// <summary>
        /// Every value takes its default. The defaults themselves are set when the container is made,
        /// the container's own after those of its sub-settings, so they are not set again here.
        /// </summary>
        public override void DiscardAllValuesToDefaults()
        {
            // Iterating a snapshot keeps the loop valid if a child's reset changes this list.
            foreach (IBaseSetting setting in m_settings.ToArray())
                setting.DiscardAllValuesToDefaults();
        }

        public override void ReadSettingsFromProvider(ILongitudinalProfileSettingProvider provider)
        {
            foreach (IBaseSetting setting in m_settings.ToArray())
                setting.ReadSettingsFromProvider(provider);
        }

        public override void WriteSettingsToProvider(ILongitudinalProfileSettingProvider provider)
        {
            foreach (IBaseSetting setting in m_settings)
                setting.WriteSettingsToProvider(provider);
        }

        /// <summary>
        /// Переносит вложенные настройки источника: одноименные получают его значения, остальные копируются;
        /// порядок становится порядком источника.
        /// </summary>
        public override void Assign(BaseSetting source)
        {
            FOGSettingContainer container = source as FOGSettingContainer;
            if (container == null)
                return;
            // For example, own children A,B and source children B,C: B is assigned from the
            // source's B, C is copied, A is dropped, giving B,C.
            List<IBaseSetting> ordered = new List<IBaseSetting>();
            foreach (IBaseSetting sourceSetting in container.m_settings)
            {
                IBaseSetting own = GetSetting(GetName(sourceSetting));
                // Only a child of the same concrete type is reused; otherwise a copy of the
                // source's child takes its place.
                if (own is BaseSetting ownBase && sourceSetting is BaseSetting sourceBase &&
                    own.GetType() == sourceSetting.GetType())
                {
                    ownBase.Assign(sourceBase);
                }
                else
                {
                    // The source child must implement IFOGSettingAssign, otherwise this cast
                    // throws.
                    own = (IBaseSetting)((IFOGSettingAssign)sourceSetting).Copy();
                    if (own is BaseSetting copyBase)
                        copyBase.Parent = this;
                }
                ordered.Add(own);
            }
            // The list is swapped only at the end, so the lookups in the loop above still see the
            // old children.
            m_settings.Clear();
            m_settings.AddRange(ordered);
        }

        public override void Dispose()
        {
            foreach (IBaseSetting setting in m_settings)
                setting.Dispose();
        }

        private static string GetName(IBaseSetting setting)
        {
            // Only BaseSetting carries a name; any other IBaseSetting gets null.
            return setting is BaseSetting baseSetting ? baseSetting.SettingName : null;
        }
    }
}
