using ESRI.ArcGIS.Display;

namespace FOG.Interfaces
{
    /// <summary>
    /// Wraps a base renderer and adds a direction arrow marker to line symbols.
    /// </summary>
    public interface IValueLineDirectionRenderer : IValueOrientedRenderer
    {
        /// <summary>
         /// Базовый рендерер.
         /// </summary>
        IValueOrientedRenderer BaseRenderer { get; set; }

        /// <summary>
        /// Рендерер направленной стрелки.
        /// </summary>
        IMarkerSymbol DirectionArrow { get; set; }
    }
}
