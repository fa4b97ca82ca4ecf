namespace FOG.Interfaces
{
    /// <summary>
    /// Интерфейс отлижается наличием свойства FOGGrapProvider.
    /// </summary>
    public interface ISimpleMirrorProfileGraphicElement : IProfileGraphicElement
    {
        /// <summary>
        /// Провайдер графика.
        /// </summary>
        IFOGGraphProvider ProfileProvider { get; set; }
    }
}
