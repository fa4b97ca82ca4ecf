using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Schnittstelle für ein Geometriebuilder der ausgehend von einer Anschlussgeometrie
    /// und einer Flächengeometrie eine Geometrievisualisierung nach der festgelegten Regel erstellt.
    /// </summary>
    internal interface IHe7SingleConnectionGeometryBuilder
    {
        /// <summary>
        /// Räumlicher Bezug für die neuerstellte Geometrien
        /// </summary>
        ISpatialReference OutputSpatialReference { get; set; }

        /// <summary>
        /// Erstellt die passende Visualisierungsgeometrie für eine einzelne Anschlussobjekt-Struktur-Zuweisung
        /// </summary>
        /// <param name="connectionPointGeometry">Geometrie des Anschlussobjektes</param>
        /// <param name="catchmentOrSiteGeometry">Geometrie der Kopfteilfläche</param>
        /// <returns>Neuerstellte Geometrie des Anschlusses</returns>
        IGeometry CreateConnectionGeometry(IGeometry connectionPointGeometry, IGeometry catchmentOrSiteGeometry);

        /// <summary>
        /// Erstellt die vereinfachte Geometrie für eine interne Geometrie die z.B. bei der Thiessen
        /// Zerlegung im weiteren verarbeitet wird.
        /// </summary>
        /// <param name="connectionPointGeometry">Geometrie des Anschlussobjektes</param>
        /// <returns>Vereinfachte Geometrie des Anschlusses</returns>
        IGeometry SimplifyConnectionPointGeometry(IGeometry connectionPointGeometry);

        /// <summary>
        /// Erstellt die vereinfachte Geometrie für eine interne Geometrie die z.B. bei der Thiessen
        /// Zerlegung im weiteren verarbeitet wird.
        /// </summary>
        /// <param name="catchmentOrSiteGeometry">Geometrie der Kopfteilfläche</param>
        /// <returns>Vereinfachte Geometrie der Kopfteilfläche</returns>
        IGeometry SimplifyRunoffSourceGeometry(IGeometry catchmentOrSiteGeometry);
    }
}
