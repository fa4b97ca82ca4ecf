namespace FOG.Interfaces
{
    /// <summary>
    /// Интерфейс взаимодействия с SmartProjectPreValidator.
    /// </summary>
    public interface ISmartImportPreValidator
    {
        /// <summary>
        /// Структура данных.
        /// </summary>
        IFogStructure Structure { get; set; }

        /// <summary>
        /// Выполнение валидации.
        /// </summary>
        /// <param name="source">Источник импортируемых данных.</param>
        /// <param name="parameters">Параметры импорта.</param>
        /// <param name="progressBar">Полоса статуса.</param>
        /// <returns>Объект с результатами валидации.</returns>
        IFogDatabasePreImportValidationResult ValidateImport(IFogProjectDataImportWorkspace source, IFogProjectDataImportParameters parameters, IFogProgressBar progressBar);
    }
}
