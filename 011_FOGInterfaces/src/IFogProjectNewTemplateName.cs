/*
 * Template name for new projects, adding a recommended spatial index size.
 */
namespace FOG.Interfaces
{
    public interface IFogProjectNewTemplateName : IFogProjectTemplateName
    {
        float RecommendedSpatialIndexSize { get; set; }
    }
}
