namespace FOG.Project.HystemExtran7.Settings.Labelling.Areas
{
    using FOG.Interfaces;

    /// <summary>
    /// Beschriftungsaufgabe für eine Art von Siedlungsflächen: kennt das Element, dessen Flächen
    /// beschriftet werden, und den Namen der Beschriftungsebene.
    /// </summary>
    public abstract class He7SiteAreaLabelingTask : AreaLabelingTask
    {
        /// <summary>
        /// The element whose areas are labelled; tasks are looked up by its internal name.
        /// </summary>
        protected readonly IFogElement m_targetElement;

        protected He7SiteAreaLabelingTask(IFogElement targetElement, string layerName)
            : base(targetElement.InternalName, layerName)
        {
            m_targetElement = targetElement;
        }

        /// <summary>
        /// Erstellt eine neue Instanz einer konkreten Implementierung für dasselbe Element.
        /// </summary>
        protected abstract He7SiteAreaLabelingTask CreateNew();
    }
}
