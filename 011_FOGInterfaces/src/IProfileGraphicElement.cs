namespace FOG.Interfaces
{
    /// <summary>
    /// A graphic element of the page layout that shows a longitudinal profile.
    /// </summary>
    public interface IProfileGraphicElement
    {
    }
}
