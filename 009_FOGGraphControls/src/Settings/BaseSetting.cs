using System;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Базовый класс настроек графиков: имя, путь в хранилище настроек, значения по умолчанию и копирование.
    /// </summary>
    public abstract class BaseSetting : IBaseSetting, IFOGSettingAssign
    {
        /// <summary>
        /// Движок текущего проекта; наборы кривых и строк таблицы выбираются по нему.
        /// </summary>
        public static ProjectTypes CurrentEngine { get; set; }

        private readonly string m_settingName;

        protected BaseSetting(string settingName)
        {
            m_settingName = settingName;
        }

        /// <summary>
        /// Имя настроек.
        /// </summary>
        public string SettingName
        {
            get { return m_settingName; }
        }

        /// <summary>
        /// Контейнер, в который добавлены настройки.
        /// </summary>
        internal BaseSetting Parent { get; set; }

        /// <summary>
        /// Путь настроек в хранилище: имена контейнеров через точку.
        /// </summary>
        protected string TaskID
        {
            get { return Parent == null ? SettingName : Parent.TaskID + "." + SettingName; }
        }

        /// <summary>
        /// Инициализирует собственные значения по умолчанию.
        /// </summary>
        protected virtual void InitailizeOwnDefaults()
        {
        }

        /// <summary>
        /// Возвращает объект, по которому создается копия настроек.
        /// </summary>
        protected abstract IBaseSetting GetTemplate();

        /// <summary>
        /// Переносит значения из других настроек того же типа.
        /// </summary>
        public abstract void Assign(BaseSetting source);

        public abstract void DiscardAllValuesToDefaults();

        public abstract void ReadSettingsFromProvider(ILongitudinalProfileSettingProvider provider);

        public abstract void WriteSettingsToProvider(ILongitudinalProfileSettingProvider provider);

        public virtual object Copy()
        {
            BaseSetting copy = (BaseSetting)GetTemplate();
            copy.Assign(this);
            return copy;
        }

        public virtual void Dispose()
        {
        }
    }
}
