/*
 * Template name defined by project type, main spatial reference and language.
 */
using System.Globalization;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IFogProjectTemplateName
    {
        ProjectTypes ProjectType { get; }

        ISpatialReference MainSpatialReference { get; }

        CultureInfo Language { get; }
    }
}
