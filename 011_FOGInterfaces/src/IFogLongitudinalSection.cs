namespace FOG.Interfaces
{
    /// <summary>
    /// One section of a longitudinal profile, with flags that track its pending changes.
    /// </summary>
    public interface IFogLongitudinalSection
    {
        bool IsAdded { get; set; }              // Добавлен
        bool IsUpdated { get; set; }            // Обновлен
        bool IsDeleted { get; set; }            // Удален

        /// <summary>
        /// Returns true when the section is added, updated or deleted.
        /// </summary>
        bool IsModified { get; }                // Определяет наличие модификаций

        int OID { get; set; }                   // ObjectID
        string ID { get; }                      // GUID of the section
        string Name { get; set; }               // Имя сечения

        double Start { get; set; }              // Пикет

        // Ссылка на элемент фона
        string BackgroundSectionID { get;set; }

        double BackgroundStart { get; set; }    // Отметка земли
        double BackgroundBase {get;set;}        // Отметка заложения дна коллектора

        bool ShowReferenceHeight { get; set; }  // Reference height is drawn
        double ReferenceHeight { get; set; }    // Reference height

        string Content { get; set; }            // Содержимое сечения         

        /// <summary>
        /// Structured form of Content.
        /// </summary>
        IFOGLongitudinalSectionContent SectionContent { get; set; }    
    }
}
