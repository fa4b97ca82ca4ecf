using System.Collections.Generic;
using System.Drawing;

namespace FOG.Interfaces
{
    /// <summary>
    /// A named set of 2D viewports, plus a general viewport that covers the shared domain.
    /// </summary>
    public interface IViewPort2DList
    {
        /// <summary>
        /// Список портов.
        /// </summary>
        IList<IViewPort2D> ViewPorts { get; }

        /// <summary>
        /// Количество портов.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Основной port - порт, отображающий общий домен.
        /// </summary>
        IViewPort2D GeneralViewPort { get; }

        /// <summary>
        /// True, если ось Х это временная ось.
        /// </summary>
        bool IsTimeAxisX { set; }

        /// <summary>
        /// Конвертор информации по времени для оси с единицами измерения в часах.
        /// </summary>
        IFogTimeInfoConverter TimeInfoConverter { set; }

        /// <summary>
        /// Device port for view port.
        /// </summary>
        Rectangle DevicePort { set; }

        /// <summary>
        /// Физические размеры порта по умолчанию, для каждого из портов.
        /// </summary>
        IDomain2dCollection PhysicalPorts { get; set; }

        /// <summary>
        /// recalculateViewPort makes the general viewport be recomputed after the new viewport is
        /// added.
        /// </summary>
        void AddViewPort(IViewPort2D viewPort, string name, bool recalculateViewPort);

        bool ContainsName(string name);

        IViewPort2D this[string name] { get; }

        void Clear();

        string GetName(int index);

        IViewPort2D this[int index] { get; }

        /// <summary>
        /// Sets each physical port from the main current and maximum extents and the per-viewport
        /// maximum extents.
        /// </summary>
        void SetPhysicalPortsByMain(IDomain2D mainCurrentExtent, IDomain2D mainMaxExtent, IDomain2dCollection maxExtents);

        /// <summary>
        /// Recomputes the general viewport from the viewports now in the list.
        /// </summary>
        void RecalculateGeneralViewPort();
    }
}
