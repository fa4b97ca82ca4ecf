using System;

namespace FOG.Interfaces
{
    /// <summary>
    /// Typed read, write and delete of named settings, with a separate path for password values.
    /// </summary>
    public interface ISettingsRepositoryTask
    {
        // Value types are handled in the Nullable scope;
        // Reference types are handled using "where T : class"

        System.Nullable<T> GetNullableValue<T>(string propertyName) where T : struct;
        /// <summary>
        /// Reference types come back through this overload, value types through GetNullableValue,
        /// so a missing setting can be told apart from a default value.
        /// </summary>
        T GetValue<T>(string propertyName) where T : class;

        /// <summary>
        /// Запись настроек. 
        /// </summary>
        /// <typeparam name="T">Тип.</typeparam>
        /// <param name="propertyName">Имя свойства.</param>
        /// <param name="propertyValue">Значение свойства.</param>
        void SetValue<T>(string propertyName, T propertyValue);

        /// <summary>
        /// Удалате записанного свойства.
        /// </summary>
        /// <param name="propertyName">Имя свойства.</param>
        void DeleteValue(string propertyName);

        /// <summary>
        /// Получить пароль.
        /// </summary>
        /// <param name="propertyName">Имя свойства.</param>
        /// <returns>Пароль.</returns>
        string GetPasswordValue(string propertyName);

        /// <summary>
        /// Запись настроек с паролем.
        /// </summary>
        /// <param name="propertyName">Имя свойства.</param>
        /// <param name="propertyValue">Значение.</param>
        void SetPasswordValue(string propertyName, string propertyValue);
    }
}
