using System.Drawing;

namespace FOG.Interfaces
{
    /// <summary>
    /// Maps a 2D physical extent onto a device rectangle and manages the axis marks and zooming.
    /// </summary>
    public interface IViewPort2D : IViewPortDeviceConverter
    {
        /// <summary>
        /// True, если ось Х это временная ось.
        /// </summary>
        bool IsTimeAxisX { get; set; }

        /// <summary>
        /// True, если ось Y это временная ось.
        /// </summary>
        bool IsTimeAxisY { get; set; }

        /// <summary>
        /// Physical extent of viewport.
        /// </summary>
        IDomain2D PhysicalPort { get; set; }

        /// <summary>
        /// Расширенные метки координатной оси ...Х.
        /// </summary>
        ISignedAxisMarkArray SignedAxisMarkX { get; }

        /// <summary>
        /// Метки для оси Х.
        /// </summary>
        IAxisMarkArray AxisMarkX { get; }

        /// <summary>
        /// Конвертор информации по времени для оси с единицами измерения в часах.
        /// </summary>
        IFogTimeInfoConverter TimeInfoConverter { get; set; }

        /// <summary>
        /// View port for axis X.
        /// </summary>
        IViewPort1D ViewPortX { get; }

        /// <summary>
        /// View port for axis Y.
        /// </summary>
        IViewPort1D ViewPortY { get; }

        /// <summary>
        /// Метки для оси Y.
        /// </summary>
        ISignedAxisMarkArray SignedAxisMarkY { get; }

        /// <summary>
        /// Метки для оси Y.
        /// </summary>
        IAxisMarkArray AxisMarkY { get; set; }

        /// <summary>
        /// Generates marks.
        /// </summary>
        /// <param name="simpleDrawer">The simple drawer.</param>
        /// <param name="fontX">The font X.</param>
        /// <param name="fontY">The font Y.</param>
        /// <param name="textX">The text X.</param>
        /// <param name="textY">The text Y.</param>
        void GenerateMarks(ISimpleDrawer simpleDrawer, Font fontX, Font fontY, string textX, string textY);

        /// <summary>
        /// Add point to visible physical port.
        /// </summary>
        /// <param name="point2D">Physical point.</param>
        void AddToVisiblePort(IPoint2D point2D);

        /// <summary>
        /// Widens the visible physical port so it includes the whole given domain.
        /// </summary>
        void AddToVisiblePort(IDomain2D domain2D);

        /// <summary>
        /// Is point visible in physical port?
        /// </summary>
        /// <param name="point">Physical point.</param>
        /// <returns>True if point is visible.</returns>
        bool IsVisibleInPhysical(IPoint2D point);

        /// <summary>
        /// Is point visible in device port?
        /// </summary>
        /// <param name="point">Device point.</param>
        /// <returns>True if point is visible.</returns>
        bool IsVisibleInDevice(Point point);

        /// <summary>
        /// Convert point to device.
        /// </summary>
        /// <param name="point">Physical point.</param>
        /// <returns>Device point.</returns>
        Point ConvertToDevice(IPoint2D point);

        /// <summary>
        /// Convert point to device.
        /// </summary>
        /// <param name="x">Physical X coord.</param>
        /// <param name="y">Physical Y coord.</param>
        /// <returns>Device point.</returns>
        Point ConvertToDevice(double x, double y);

        /// <summary>
        /// Convert rectangle to device.
        /// </summary>
        /// <param name="domain">Physical rectangle.</param>
        /// <returns>Device rectangle.</returns>
        Rectangle ConvertToDevice(IDomain2D domain);

        /// <summary>
        /// Convert rectangle to physical.
        /// </summary>
        /// <param name="rect">Device rectangle.</param>
        /// <returns>Physical rectangle.</returns>
        IDomain2D ConvertToPhysical(Rectangle rect);

        /// <summary>
        /// Convert point to physical.
        /// </summary>
        /// <param name="point">Device point.</param>
        /// <returns>Physical point.</returns>
        IPoint2D ConvertToPhysical(Point point);

        /// <summary>
        /// Convert X coordinate to physical.
        /// </summary>
        /// <param name="pointX">Device X coord.</param>
        /// <returns>Physical point.</returns>
        double ConvertToPhysicalX(int pointX);

        /// <summary>
        /// Convert Y coordinate to physical.
        /// </summary>
        /// <param name="pointY">Device Y coord.</param>
        /// <returns>Physical point.</returns>
        double ConvertToPhysicalY(int pointY);

        /// <summary>
        /// Convert X coordinate to physical interval.
        /// </summary>
        /// <param name="pointX">Device X coord.</param>
        /// <returns>Physical coord.</returns>
        double ConvertToPhysicalIntervalX(int pointX);

        /// <summary>
        /// Convert Y coordinate to physical interval.
        /// </summary>
        /// <param name="pointY">Device Y coord.</param>
        /// <returns>Physical coord.</returns>
        double ConvertToPhysicalIntervalY(int pointY);

        /// <summary>
        /// Карта delta растягивается по X и Y.
        /// </summary>
        /// <param name="alpha">Число в дельтах.</param>
        /// <returns>True - перерисовка карты.</returns>
        bool Zoom(double alpha);

        /// <summary>
        /// Карта delta растягивается по X.
        /// </summary>
        /// <param name="alpha">Число в дельтах.</param>
        /// <returns>True - если была выполнена перерисовка.</returns>
        bool ZoomX(double alpha);

        /// <summary>
        /// Карта по delta растягивается по Y.
        /// </summary>
        /// <param name="alpha">Число в дельтах.</param>
        /// <returns>True - если была выполнена перерисовка.</returns>
        bool ZoomY(double alpha);

        /// <summary>
        /// Приблизить отображение.
        /// </summary>
        /// <param name="domain2D">Размер интервала.</param>
        /// <returns>True - произошла перерисовка.</returns>
        bool ZoomIn(IDomain2D domain2D);

        /// <summary>
        /// Отдалить отображение.
        /// </summary>
        /// <param name="domain2D">Размер интервала.</param>
        /// <returns>True - произошла перерисовка.</returns>
        bool ZoomOut(IDomain2D domain2D);

        /// <summary>
        /// Зуммирование до указанного экрана.
        /// </summary>
        /// <param name="size">Размер.</param>
        /// <returns>True - произошла перирисовка.</returns>
        bool ZoomToSize(ISize2D size);

        /// <summary>
        /// Масштабировать отображаемую область. from - не перемещающаяся точка.
        /// </summary>
        /// <param name="from">Точка от которой масштабируется.</param>
        /// <param name="to">Точка до которой масштабируется.</param>
        /// <returns>True если была перерисовка.</returns>
        bool Scale(IPoint2D from, IPoint2D to);
    }
}
