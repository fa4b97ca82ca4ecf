/*
 * Declares a drawing surface whose calls take a position (a point, rectangle or text binding) and
 * a style object from FOG.Interfaces.Settings, with one overload per kind of setting. It also
 * measures text, reports its visible bounds and converts sizes between points and units.
 * ApplyTransparency and RequestOutputClipingWithIntersection each return an IOperationToken.
 * ISimpleDrawingBuffer pairs such a drawer with the visible rectangle of its content area, and
 * both interfaces are disposable.
 */
using FOG.Interfaces.Settings;
using System;
using System.Drawing;

namespace FOG.Interfaces
{
    /// <summary>
    /// Универсальный отрисовщик.
    /// </summary>
    public interface ISimpleDrawer : IDisposable
    {
        void DrawLine(Point start, Point end, IFOGLineSetting setting);

        /// <summary>
        /// The overloads differ only in the type of the setting argument, so the compile-time type
        /// of that argument decides which one runs.
        /// </summary>
        void DrawPolygon(Point[] points, IFOGAreaSetting setting);
        void DrawPolygon(Point[] points, IFOGGradientAreaSetting setting);

        void DrawRectangle(Rectangle rectangle, IFOGColorSetting setting);
        void DrawRectangle(Rectangle rectangle, IFOGAreaSetting setting);
        void DrawRectangle(Rectangle rectangle, IFOGGradientAreaSetting setting);
        void DrawRectangle(Rectangle rectangle, IFOGLineSetting setting);

        void DrawPoint(Point location, int symbolSize, IFOGLineSetting setting);
        void DrawPoint(Point location, int symbolSize, IFOGAreaSetting setting);
        void DrawPoint(Point location, int symbolSize, IFOGSymbolSetting setting);

        void DrawCircle(Point location, int radius, IFOGAreaSetting setting);
        void DrawCircle(Point location, int radius, IFOGLineSetting setting);

        void DrawString(Point location, string text, IFOGTextSetting setting);

        /// <summary>
        /// Here the placement comes from an ITextBinding, which carries an anchor point together
        /// with its vertical and horizontal StringAlignment.
        /// </summary>
        void DrawString(ITextBinding location, string text, IFOGTextSetting setting);

        void DrawVerticalString(Point location, string text, IFOGTextSetting setting);

        void DrawHorizontalString(Point location, string text, IFOGTextSetting setting);

        void DrawHorizontalString(ITextBinding location, string text, IFOGTextSetting setting);

        /// <summary>
        /// This overload differs from the one above only by its extra colour setting.
        /// </summary>
        void DrawHorizontalString(ITextBinding location, string text, IFOGTextSetting setting, IFOGColorSetting backgroundColorSetting);

        void DrawImage(Image image, Point point);

        void DrawImage(Image image, Rectangle rectangle);

        Size GetStringSize(string text, IFOGTextSetting setting);

        Size GetStringSize(string text, Font font);

        RectangleF GetVisibleBoundsRectangle();

        IOperationToken ApplyTransparency(float transparencyCoefficient);

        bool ScaleSymbolsAccordingToUnits { get; set; }

        float PointsPerUnit { get; }

        int TerrainLevelEpsolon { get; }

        int ConvertFromPointsToUnits(float valueInPoints);

        IOperationToken RequestOutputClipingWithIntersection(RectangleF clipRectangle);

        /// <summary>
        /// Besides the drawing callback and the target rectangle, it takes the bitmap to buffer
        /// through and a flag saying whether that bitmap is out of date.
        /// </summary>
        void DrawViaBuffer(DrawMethod doDrawing, IFogBitmap bufferBitmap, bool bufferBitmapIsObsolete, Rectangle rectangle);
    }

    /// <summary>
    /// Технологический объект, обеспечивающий отрисовку с огранчением границ через буфер.
    /// </summary>
    public interface ISimpleDrawingBuffer : IDisposable
    {
        /// <summary>
        /// Возвращает отрисовоцик для буфера.
        /// </summary>
        ISimpleDrawer Drawer { get; }

        /// <summary>
        /// Видимый прямоугольник content-области, средствами данного буфера.
        /// </summary>
        Rectangle VisibleRectanglePart { get; }
    }
}
