namespace FOG.Interfaces
{
    /// <summary>
    /// Интерфейс обеспечивающий извлечение базы данных шаблона, если он не существует.
    /// </summary>
    public interface ITemplateExtractor
    {
        /// <summary>
        /// Provides automatic template download if template does not exists.
        /// </summary>
        void ExtractTemplateIfNotExisting();
    }
}
