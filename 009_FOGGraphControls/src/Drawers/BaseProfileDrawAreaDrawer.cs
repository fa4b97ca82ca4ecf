/*
 * Draws the main content of a pipe-network profile onto an ISimpleDrawer: ground relief, shaded
 * bands outside the network's vertical extent, manholes, pipes, crossing pipes and result curves.
 * DrawDirect is the entry point and fixes the drawing order. It builds one DrawingPipe per dataset
 * pipe and shares that array between pipe drawing and result-curve drawing, so index i stands for
 * pipe i, manhole i and manhole i+1 throughout. Result curves are routed by interface type to
 * per-kind painters, which mostly end in DrawCurveLineForPipe; it clips the segment, reshapes
 * vertical steps at manholes and can fill the pipe and its manholes under the curve. Initialize
 * must run before drawing, because the parent area and settings factory it stores are read by the
 * drawing steps.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Drawing;

using FOG.Common;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

#endregion

namespace FOG.GraphControls.Drawers
{
    /// <summary>
    /// Класс, производящий отрисовку на основном профиле.
    /// Отрисовывает:
    /// - линию земли,
    /// - области без значений,
    /// - колодцы,
    /// - трубы,
    /// - пересекающиеся трубы,
    /// - кривые результатов
    /// </summary>
    public class BaseProfileDrawAreaDrawer : BaseProfileAreaDrawer, IProfileDrawAreaDrawer
    {
        #region Protected Fields

        /// <summary>
        /// Область рисования родительского профиля.
        /// </summary>
        protected IProfileDrawArea m_parentArea;

        /// <summary>
        /// Фабрика, создающая настройки для заполнения областей и рисования текста.
        /// </summary>
        protected IGraphicSettingsFactory m_graphicsSettingFactory;

        #endregion

        #region Public Methods

        /// <summary>
        /// Must be called before DrawDirect or CanDrawArea. The base Initialize runs first so the
        /// inherited view ports and dataset are set up before this class keeps its own reference to
        /// the same parent area. The factory is needed later to build fill and text settings for
        /// result curves.
        /// </summary>
        public void Initialize(IProfileDrawArea parentArea, IGraphicSettingsFactory graphicsSettingFactory)
        {
            Initialize(parentArea);
            m_parentArea = parentArea;
            m_graphicsSettingFactory = graphicsSettingFactory;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Front-area-only elements depend on this flag: ground level, no-value bands, crossing
        /// pipes, result curves and the "changed" manhole overlay. Manholes and pipes are drawn in
        /// either area.
        /// </summary>
        private bool IsFrontArea => m_parentArea.IsFrontArea;

        /// <summary>
        /// Read through the parent area on every access, so CanDrawArea sees the parent's current
        /// settings rather than a copy.
        /// </summary>
        private IProfileDrawAreaSetting Settings => m_parentArea.Settings;

        /// <summary>
        /// Each result curve gets the view port for its own unit, so curves in different units use
        /// their own vertical scale while sharing the profile's X axis.
        /// </summary>
        private IViewPort2D GetViewPortForUnit(string unit) => m_parentArea.GetViewPortForUnit(unit);

        /// <summary>
        /// These device converters all go through MainViewPort, which places network elements
        /// (manholes, crossing pipes, no-value bands). Result curves use the per-unit converter
        /// instead.
        /// </summary>
        private int ConvertToDeviceX(double pointX) => MainViewPort.ConvertToDeviceX(pointX);

        private int ConvertToDeviceY(double pointY) => MainViewPort.ConvertToDeviceY(pointY);

        private int ConvertToDeviceIntervalX(double intervalX) => MainViewPort.ConvertToDeviceIntervalX(intervalX);

        private int ConvertToDeviceIntervalY(double intervalY) => MainViewPort.ConvertToDeviceIntervalY(intervalY);

        /// <summary>
        /// Converts a physical (x, y) pair to a device point with the given converter. The caller
        /// chooses that converter, so the same helper works for the main view port and for per-unit
        /// curve view ports.
        /// </summary>
        private static Point ConvertToDevice(double x, double y, IViewPortDeviceConverter viewPortConverter)
        {
            return new Point(viewPortConverter.ConvertToDeviceX(x), viewPortConverter.ConvertToDeviceY(y));
        }

        #endregion

        #region Implementation of IEntityDrawer

        /// <summary>
        /// Order matters. Each call is issued after the previous ones, so ground and no-value bands
        /// come first as background and result curves come last. The DrawingPipe array is built
        /// once and reused by DrawPipes and DrawResultElements, so both work on the same device
        /// geometry.
        /// </summary>
        public override void DrawDirect(ISimpleDrawer simpleDrawer)
        {
            // The extent covers network elements only and can be null. DrawNoValueArea checks for
            // null before using it.
            IDomain2D mainProfileExtent = ProfileDataset.GetNetworkElementsOnlyExtent();
            IViewPort2D mainProfileViewPort = MainViewPort;

            DrawGroundLevel(simpleDrawer);

            DrawNoValueArea(simpleDrawer, mainProfileExtent, mainProfileViewPort);

            // Built before the manholes are drawn, although pipes are drawn after them. The array
            // is also needed for the result curves at the end.
            var drawingPipes = CollectPipesToDraw(simpleDrawer);


            DrawManholes(simpleDrawer);

            DrawPipes(simpleDrawer, drawingPipes);

            DrawCrossingPipes(simpleDrawer);

            DrawResultElements(simpleDrawer, drawingPipes);
        }

        #endregion
        #region Отрисовка элементов профиля

        /// <summary>
        /// Рисует элементы результатов в порядке Z.
        /// </summary>
        /// <param name="simpleDrawer"></param>
        /// <param name="drawingPipes"></param>
        private void DrawResultElements(ISimpleDrawer simpleDrawer, DrawingPipe[] drawingPipes)
        {
            // Nothing is drawn in a non-front area or when the set is empty. Otherwise each
            // element is drawn in the set's Z order, so later elements paint over earlier ones.
            ISimulationResultElementSet simulationResultElements = ProfileDataset.ResultElementSet;
            if (IsFrontArea && (simulationResultElements.Count > 0))
            {
                foreach (var resultElement in simulationResultElements.GetResultElementsInZOrder())
                {
                    DrawResultElement(resultElement, drawingPipes, simpleDrawer);
                }
            }
        }

        /// <summary>
        /// Рисует линию кривой и подчеркиваение под заполнение труб
        /// </summary>
        /// <param name="resultElement">Кривая</param>
        /// <param name="drawingPipes">DrawingPipe</param>
        /// <param name="simpleDrawer">ISimpleDrawer</param>
        private void DrawResultElement(IFOGBaseResultElement resultElement, DrawingPipe[] drawingPipes,
            ISimpleDrawer simpleDrawer)
        {
            // A null entry from the Z-ordered sequence is skipped rather than ending the loop.
            if (resultElement == null)
            {
                return;
            }

            // Curve appearance is looked up by the element's Name. A curve with no legend entry,
            // one marked invisible, or one with no line setting is not drawn at all.
            ICurveSetSetting curveLegendSettings = ContentPresentationSettings.CurveLegend.CurveSet;
            string curveName = resultElement.Name;
            IFOGCurveInfoSetting curveInfoSetting = curveLegendSettings.GetCurve(curveName);
            IFOGLineSetting curveLineSetting = curveInfoSetting?.Line;
            if (curveInfoSetting != null
                && curveInfoSetting.IsVisible.Value && curveLineSetting != null)
            {
                // The converter is picked by the element's Unit before dispatch, so every painter
                // below works in that unit's vertical scale.
                IViewPortDeviceConverter currentViewPort = GetViewPortForUnit(resultElement.Unit);

                // The type tests run in order and the first match wins. An element that matches
                // more than one interface is drawn only by the earliest branch, and an element
                // that matches none is silently skipped.
                if (resultElement is IFOGPipeMultivalueCurveResultElement)
                {
                    DrawPipeMultivalueResultCurve((IFOGPipeMultivalueCurveResultElement)resultElement, curveLineSetting,
                                                  drawingPipes, simpleDrawer, currentViewPort);
                }
                else if (resultElement is IFOGPipeCurveResultElement)
                {
                    DrawPipeResultCurve((IFOGPipeCurveResultElement)resultElement, curveLineSetting, drawingPipes,
                                        simpleDrawer, currentViewPort);
                }
                else if (resultElement is IFOGManholeCurveResultElement)
                {
                    DrawManholeResultCurve((IFOGManholeCurveResultElement)resultElement, curveLineSetting, simpleDrawer,
                                           currentViewPort);
                }
                else if (resultElement is IProfileOutlineCurve)
                {
                    DrawOutlineCurve((IProfileOutlineCurve)resultElement, drawingPipes, curveLineSetting, simpleDrawer,
                                     currentViewPort);
                }
            }
        }

        /// <summary>
        /// Returns an area setting only for pipe-filling curves whose FillPipe flag is set and
        /// whose line setting exists. The fill style is derived from the line setting under the
        /// curve's name plus the "_underfilling" suffix. In every other case it returns null and
        /// the curve is drawn without fill.
        /// </summary>
        private IFOGAreaSetting GetFillAreaSetting(IFOGBaseResultElement resultElement,
            IFOGLineSetting curveLineSetting)
        {
            IFOGAreaSetting areaSetting = null;
            if (resultElement is IFOGPipeFillingCurveResultElement curveResultElement &&
                curveResultElement.FillPipe && curveLineSetting != null)
            {
                areaSetting = m_graphicsSettingFactory.ConstructAreaSettingFromLine(curveLineSetting,
                    resultElement.Name + "_underfilling");
            }

            return areaSetting;
        }

        /// <summary>
        /// Рисует кривую мультипараметров для труб с учетом их бесконечности.
        /// </summary>
        protected virtual void DrawPipeMultivalueResultCurve(
            IFOGPipeMultivalueCurveResultElement multivalueCurve,
            IFOGLineSetting curveLineSetting,
            DrawingPipe[] drawingPipes,
            ISimpleDrawer simpleDrawer,
            IViewPortDeviceConverter currentViewPort)
        {
            // Each pipe holds a list of (distance from pipe start, value) pairs, drawn as a
            // polyline across the whole profile. prevValueX and prevValueY are declared outside
            // the pipe loop, so the last point of one pipe becomes the starting point for joining
            // into the next. The manhole lookups at i and i + 1 expect the manhole array to have
            // one more entry than the pipe array.
            IFOGBaseResultElement resultElement = multivalueCurve;
            ResultCurveDrawingSettings curveDrawingSettings = GetCurveDrawingSettings(resultElement, curveLineSetting);

            IManholeArray manholes = ProfileDataset.Manholes;

            double prevValueX = 0.0, prevValueY = 0.0;

            // проходим циклом по всем трубам, расставляем кривые
            for (int i = 0; i < drawingPipes.Length; i++)
            {
                DrawingPipe currentDrawingPipe = drawingPipes[i];
                DrawingPipe prevDrawingPipe = i > 0 ? drawingPipes[i - 1] : null;

                IPipeObject pipeObject = currentDrawingPipe.Pipe;
                // The manholes at each end of the pipe are passed down so the fill under the curve
                // can also cover them where a segment ends exactly at their X.
                IManholeObject fromManhole = manholes[i];
                IManholeObject toManhole = manholes[i + 1];

                // получаем значения множества параметров для трубы
                var listResultValues = multivalueCurve[pipeObject.ID];
                if (listResultValues != null && listResultValues.Count > 0)
                {
                    // value restarts at 0 for each pipe, but prevValueY does not. A pipe's first
                    // entry still joins to the previous pipe's last point.
                    double value = 0;

                    for (int itemIndex = 0; itemIndex < listResultValues.Count; itemIndex++)
                    {
                        // порядок обхода параметров для обратного направления противоположен прямому
                        int index = itemIndex;
                        // For a reversed pipe the list is walked from its end and each distance is
                        // mirrored against Length. Points then still run left to right in profile
                        // X. Example: Length 50, FixUpX 100, stored distance 10 gives distance 40
                        // and curX 140.
                        if (pipeObject.IsReverseOrientation)
                        {
                            index = listResultValues.Count - 1 - itemIndex;
                        }

                        IFOGBaseResultValue resultValue = listResultValues[index].Value;
                        double distanceFromStart = listResultValues[index].Key;

                        if (pipeObject.IsReverseOrientation)
                        {
                            distanceFromStart = pipeObject.Length - distanceFromStart;
                        }

                        // Distances are clamped to the pipe: negative ones move to the pipe start,
                        // and any past FixUpNextX are cut back to the pipe end.
                        if (distanceFromStart < 0)
                        {
                            distanceFromStart = 0;
                        }

                        // вычисляем x-координату для текущего значения параметра
                        double curX = pipeObject.FixUpX + distanceFromStart;

                        if (curX > pipeObject.FixUpNextX)
                        {
                            curX = pipeObject.FixUpNextX;
                        }

                        IFOGBaseResultContent resultContent = resultValue.Content;

                        // рисуем горизонтальные линии для текущего параметра
                        if (resultContent is IFOGDoubleResultContent)
                        {
                            value = ((IFOGDoubleResultContent)resultContent).Value;

                            // For entries after the first on a pipe, the segment runs from the
                            // previous point to this one. It is skipped when both share an X, so
                            // no zero-width segment is drawn inside a pipe.
                            if (itemIndex > 0)
                            {
                                if (prevValueX != curX)
                                {
                                    DrawCurveLineForPipe(simpleDrawer,
                                        currentDrawingPipe, fromManhole, toManhole,
                                        new ResultCurveSegment(prevValueX, prevValueY, curX, value),
                                        curveDrawingSettings, currentViewPort);
                                }
                            }
                            else // itemIndex == 0
                            {
                                // первая труба профиля
                                if (i == 0 && itemIndex == 0)
                                {
                                    // горизонтальная линия от начала профиля до первого значения внутри трубы
                                    DrawCurveLineForPipe(simpleDrawer, currentDrawingPipe,
                                        fromManhole, toManhole,
                                        new ResultCurveSegment(pipeObject.FixUpX, value, pipeObject.FixUpX, value),
                                        curveDrawingSettings, currentViewPort);

                                    if (curX != pipeObject.FixUpX)
                                    {
                                        DrawCurveLineForPipe(simpleDrawer, currentDrawingPipe,
                                            fromManhole, toManhole,
                                            new ResultCurveSegment(pipeObject.FixUpX, value, curX, value),
                                            curveDrawingSettings, currentViewPort);
                                    }
                                }
                                // последующие трубы
                                else if (i > 0 && itemIndex == 0)
                                {
                                    if (prevValueX != curX)
                                    {
                                        // Linear interpolation of the curve at the manhole X
                                        // between the previous pipe's last point and this pipe's
                                        // first point. Example: prevX 90, prevY 2, FixUpX 100,
                                        // curX 110, value 4 gives (10*4 + 10*2)/20 = 3. Division
                                        // by zero cannot happen because prevValueX != curX is
                                        // checked first.
                                        double middleValue = ((pipeObject.FixUpX - prevValueX) * value + (curX - pipeObject.FixUpX) * prevValueY) / (curX - prevValueX);

                                        if (prevValueX != pipeObject.FixUpX)
                                        {
                                            // горизонтальная линия на предыдущей трубе до конца предыдущей трубы
                                            DrawCurveLineForPipe(simpleDrawer,
                                                prevDrawingPipe, null, fromManhole,
                                                new ResultCurveSegment(prevValueX, prevValueY, pipeObject.FixUpX, middleValue),
                                                curveDrawingSettings, currentViewPort);
                                        }

                                        // вертикальная линия в области колодца - на предыдущей трубе
                                        DrawCurveLineForPipe(simpleDrawer,
                                            prevDrawingPipe, null, fromManhole,
                                            new ResultCurveSegment(pipeObject.FixUpX, middleValue, pipeObject.FixUpX, middleValue),
                                            curveDrawingSettings, currentViewPort);


                                        if (curX != pipeObject.FixUpX)
                                        {
                                            // горизонтальная линия на текущей трубе от начала текущей трубы
                                            DrawCurveLineForPipe(simpleDrawer,
                                                currentDrawingPipe, null, fromManhole,
                                                new ResultCurveSegment(pipeObject.FixUpX, middleValue, curX, value),
                                                curveDrawingSettings, currentViewPort);
                                        }
                                    }
                                    else
                                    {
                                        // горизонтальная линия на текущей трубе
                                        DrawCurveLineForPipe(simpleDrawer,
                                            currentDrawingPipe, fromManhole, toManhole,
                                            new ResultCurveSegment(prevValueX, prevValueY, curX, value),
                                            curveDrawingSettings, currentViewPort);
                                    }
                                }
                            }

                            // для последней трубы рисуем горизонтальную линию до конца трубы
                            if (i == drawingPipes.Length - 1 && itemIndex == listResultValues.Count - 1)
                            {
                                // горизонтальная линия от конца значения в трубе до конца профиля
                                DrawCurveLineForPipe(simpleDrawer, currentDrawingPipe,
                                    fromManhole, toManhole,
                                    new ResultCurveSegment(pipeObject.FixUpNextX, value, pipeObject.FixUpNextX, value),
                                    curveDrawingSettings, currentViewPort);
                                if (curX != pipeObject.FixUpNextX)
                                {
                                    DrawCurveLineForPipe(simpleDrawer, currentDrawingPipe,
                                        fromManhole, toManhole,
                                        new ResultCurveSegment(curX, value, pipeObject.FixUpNextX, value),
                                        curveDrawingSettings, currentViewPort);
                                }
                            }
                        }
                        // параметры - строки
                        else if (resultContent is IFOGStringResultContent)
                        {
                            // String values are written as text rather than drawn as lines. The Y
                            // position is the midpoint of the pipe's FromLevel and ToLevel, with 0
                            // used for a missing level. The X position is midway between the
                            // previous point and this one.
                            IFOGTextSetting textSetting =
                                m_graphicsSettingFactory.CreateTextSetting("null");

                            IFOGStringResultContent strContent = (IFOGStringResultContent)resultContent;

                            // Both prevValueY and value are overwritten here. After a string
                            // entry, the stored previous point takes the pipe's ToLevel as its Y,
                            // and a following double value joins from that level.
                            prevValueY = pipeObject.FromLevel ?? 0.0;
                            value = pipeObject.ToLevel ?? 0.0;

                            // No label is written for the profile's very first entry, because
                            // there is no previous X to centre it against.
                            if (i > 0 || itemIndex > 0)
                            {
                                simpleDrawer.DrawString(
                                    new Point(currentViewPort.ConvertToDeviceX((curX + prevValueX) / 2),
                                        currentViewPort.ConvertToDeviceY((value + prevValueY) / 2)),
                                    strContent.Value, textSetting);
                            }
                        }

                        // Stored for every entry of any content type. A content that is neither
                        // double nor string reuses the last numeric value at the new X.
                        prevValueX = curX;
                        prevValueY = value;
                    }
                }
            }
        }

        /// <summary>
        /// Рисует кривую для труб в профиле с учетом их бесконечности.
        /// </summary>
        protected virtual void DrawPipeResultCurve(IFOGPipeCurveResultElement pipeCurve,
            IFOGLineSetting curveLineSetting, DrawingPipe[] drawingPipes, ISimpleDrawer simpleDrawer,
            IViewPortDeviceConverter currentViewPort)
        {
            // Each pipe holds a single result value. Single doubles are drawn as a horizontal line
            // across the pipe, joined to the previous double pipe. Double pairs are drawn as a
            // sloped line from one end value to the other, and strings are written at the pipe
            // centre.
            IFOGBaseResultElement resultElement = pipeCurve;
            ResultCurveDrawingSettings curveDrawingSettings = GetCurveDrawingSettings(resultElement, curveLineSetting);

            IPipeArray pipes = ProfileDataset.Pipes;

            double pipeCenterY = 0.0, pipeCenterX = 0.0, toValue = 0.0;

            // The loop runs over dataset pipes but indexes drawingPipes. CollectPipesToDraw builds
            // that array from the same Pipes collection, so both have the same length and order.
            for (int i = 0; i < pipes.Count; i++)
            {
                DrawingPipe currentDrawingPipe = drawingPipes[i];

                IPipeObject pipeObject = currentDrawingPipe.Pipe;
                double fromX = pipeObject.FixUpX;
                double toX = pipeObject.FixUpNextX;

                IFOGBaseResultValue resultValue = pipeCurve[pipeObject.ID];
                // A pipe without a value is skipped and gets no curve, nor a joining segment
                // across it. The pipes after it are still drawn.
                if (resultValue == null)
                {
                    // NaN is the "no previous endpoint" marker tested below, so the next
                    // double-valued pipe draws no connector back across the empty pipe.
                    pipeCenterX = double.NaN;
                    continue;
                }

                IFOGBaseResultContent resultContent = resultValue.Content;

                // построение горизонтальных линий для двойных значений параметров
                if (resultContent is IFOGDouble2ResultContent)
                {
                    IFOGDouble2ResultContent content = (IFOGDouble2ResultContent)resultContent;

                    // For a reversed pipe the two ends are swapped, so fromValue always belongs to
                    // FixUpX (the left end in profile X).
                    double fromValue = pipeObject.IsReverseOrientation ? content.ToValue : content.FromValue;
                    double doubleResultToValue = pipeObject.IsReverseOrientation ? content.FromValue : content.ToValue;

                    // рисуем горизонтальную линию
                    DrawCurveLineForPipe(simpleDrawer,
                        currentDrawingPipe, null, null,
                        new ResultCurveSegment(fromX, fromValue, toX, doubleResultToValue),
                        curveDrawingSettings, currentViewPort);

                    // для первой трубы профиля - прямая в начале трубы
                    if (i == 0)
                    {
                        DrawCurveLineForPipe(simpleDrawer,
                            currentDrawingPipe, null, null,
                            new ResultCurveSegment(pipeObject.FixUpX, fromValue, pipeObject.FixUpX, fromValue),
                            curveDrawingSettings, currentViewPort);
                    }

                    // для последней трубы профиля рисуем линию в конце
                    if (i == pipes.Count - 1)
                    {
                        DrawCurveLineForPipe(simpleDrawer,
                            currentDrawingPipe, null, null,
                            new ResultCurveSegment(pipeObject.FixUpNextX, doubleResultToValue, pipeObject.FixUpNextX, doubleResultToValue),
                            curveDrawingSettings, currentViewPort);
                    }
                }
                else if (resultContent is IFOGDoubleResultContent)
                {
                    // горизонтальная линия
                    IFOGDoubleResultContent content = (IFOGDoubleResultContent)resultContent;

                    double fromValue = content.Value;
                    toValue = content.Value;

                    // The connector runs from the previous double pipe's end (its FixUpNextX and
                    // value) to this pipe's start. When those X values are equal it is a vertical
                    // step, and DrawCurveLineForPipe reshapes it at the manhole.
                    if (i > 0 && !double.IsNaN(pipeCenterX))
                    {
                        // рисуем отрезок линии в средней части = соединение с предыдущей трубой
                        DrawCurveLineForPipe(simpleDrawer,
                            currentDrawingPipe, null, null,
                            new ResultCurveSegment(pipeCenterX, pipeCenterY, fromX, fromValue),
                            curveDrawingSettings, currentViewPort);
                    }

                    pipeCenterY = toValue;
                    pipeCenterX = toX;

                    // рисуем горизонтальную линию в пределах одной трубы
                    DrawCurveLineForPipe(simpleDrawer,
                        currentDrawingPipe, null, null,
                        new ResultCurveSegment(fromX, fromValue, toX, toValue),
                        curveDrawingSettings, currentViewPort);

                    // в начале рисуем отрезок
                    if (i == 0)
                    {
                        DrawCurveLineForPipe(
                            simpleDrawer, currentDrawingPipe, null, null,
                            new ResultCurveSegment(pipeObject.FixUpX, fromValue, pipeObject.FixUpX, fromValue),
                            curveDrawingSettings, currentViewPort);
                    }

                    // в конце рисуем отрезок
                    if (i == pipes.Count - 1)
                    {
                        DrawCurveLineForPipe(
                            simpleDrawer, currentDrawingPipe,
                            null, null,
                            new ResultCurveSegment(pipeObject.FixUpNextX, toValue, pipeObject.FixUpNextX, toValue),
                            curveDrawingSettings, currentViewPort
                        );
                    }
                }
                // параметры-строки
                else if (resultContent is IFOGStringResultContent)
                {
                    // The text setting is requested from the factory by the literal name "null".
                    // The label sits at the centre of the pipe's X span and midway between its
                    // FromLevel and ToLevel, with 0 used for a missing level.
                    IFOGTextSetting textSetting =
                        m_graphicsSettingFactory.CreateTextSetting("null");

                    IFOGStringResultContent strContent = (IFOGStringResultContent)resultContent;

                    double fromValue = pipeObject.FromLevel ?? 0.0;
                    toValue = pipeObject.ToLevel ?? 0.0;

                    // рисуем параметр в середине трубы
                    simpleDrawer.DrawString(
                        ConvertToDevice((toX + fromX) / 2, (toValue + fromValue) / 2,
                                        currentViewPort),
                        strContent.Value, textSetting);
                }
            }
        }

        /// <summary>
        /// Bundles the per-curve line style with the fill decision, so DrawCurveLineForPipe needs
        /// only one settings object. FillAreaSetting is null exactly when NeedToFillPipe is false,
        /// given the line setting is non-null, as DrawResultElement ensures.
        /// </summary>
        private ResultCurveDrawingSettings GetCurveDrawingSettings(
            IFOGBaseResultElement resultElement,
            IFOGLineSetting curveLineSetting)
        {
            return new ResultCurveDrawingSettings
            {
                LineSetting = curveLineSetting,
                FillAreaSetting = GetFillAreaSetting(resultElement, curveLineSetting),
                NeedToFillPipe = NeedToFillThePipe(resultElement)
            };
        }

        /// <summary>
        /// Per-curve drawing options computed once per curve and shared by all of its segments.
        /// </summary>
        protected class ResultCurveDrawingSettings
        {
            public bool NeedToFillPipe { get; set; }
            public IFOGLineSetting LineSetting { get; set; }

            public IFOGAreaSetting FillAreaSetting { get; set; }
        }

        /// <summary>
        /// Рисование кривой для колодцев профиля.
        /// </summary>
        private void DrawManholeResultCurve(IFOGManholeCurveResultElement manholeCurve, IFOGLineSetting curveLineSetting, ISimpleDrawer simpleDrawer, IViewPortDeviceConverter currentViewPort)
        {
            // Draws one straight line between each pair of neighbouring manholes. With fewer than
            // two manholes the loop body never runs.
            IManholeArray manholes = ProfileDataset.Manholes;
            int manholeCount = manholes.Count;

            for (int i = 0; i < manholeCount - 1; i++)
            {
                // NaN marks "missing". A line is drawn only when both manholes exist and both
                // carry a double value. Any other content type, a null manhole or a missing value
                // leaves a gap for that pair only.
                double manholeLeftX = double.NaN;
                double leftManholeValue = double.NaN;
                double manholeRightX = double.NaN;
                double rightManholeValue = double.NaN;
                IManholeObject manhole;

                manhole = manholes[i];
                if (manhole != null)
                {
                    manholeLeftX = manhole.FixUpX;
                    IFOGBaseResultValue resultValue = manholeCurve[manhole.ID];
                    if (resultValue != null && resultValue.Content is IFOGDoubleResultContent)
                    {
                        leftManholeValue = ((IFOGDoubleResultContent)resultValue.Content).Value;
                    }
                }

                manhole = manholes[i + 1];
                if (manhole != null)
                {
                    manholeRightX = manhole.FixUpX;
                    IFOGBaseResultValue resultValue = manholeCurve[manhole.ID];
                    if (resultValue != null && resultValue.Content is IFOGDoubleResultContent)
                    {
                        rightManholeValue = ((IFOGDoubleResultContent)resultValue.Content).Value;
                    }
                }

                if (!double.IsNaN(manholeLeftX)
                    && !double.IsNaN(leftManholeValue)
                    && !double.IsNaN(manholeRightX)
                    && !double.IsNaN(rightManholeValue))
                {
                    // Manhole curves go straight to the drawer, with no visibility clipping,
                    // manhole step shaping or fill.
                    simpleDrawer.DrawLine(ConvertToDevice(manholeLeftX, leftManholeValue, currentViewPort),
                        ConvertToDevice(manholeRightX, rightManholeValue, currentViewPort), curveLineSetting);
                }
            }
        }

        /// <summary>
        /// Рисование кривой огибающих труб профиля.
        /// </summary>
        private void DrawOutlineCurve(IProfileOutlineCurve outlineCurve, DrawingPipe[] drawingPipes,
            IFOGLineSetting curveLineSetting, ISimpleDrawer simpleDrawer, IViewPortDeviceConverter currentViewPort)
        {
            // Builds a polyline per pipe: from the start manhole's top (or bottom) level, through
            // the pipe's outline arc points, to the end manhole's matching level. TopCurve picks
            // between TopLevelMax and BottomLevelMin and between the top and bottom outline.
            IManholeArray manholes = ProfileDataset.Manholes;
            for (int pipeNumber = 0; pipeNumber < drawingPipes.Length; pipeNumber++)
            {
                DrawingPipe curDrawingPipe = drawingPipes[pipeNumber];

                IPipeObject pipeObject = curDrawingPipe.Pipe;
                IManholeObject fromManhole = manholes[pipeNumber];
                IManholeObject toManhole = manholes[pipeNumber + 1];

                Point[] arcPoints = outlineCurve.TopCurve
                    ? curDrawingPipe.GetTopOutlinePoints(simpleDrawer, curveLineSetting)
                    : curDrawingPipe.GetBottomOutlinePoints(simpleDrawer, curveLineSetting);

                double fromX = pipeObject.FixUpX;
                double toX = pipeObject.FixUpNextX;
                double fromY = outlineCurve.TopCurve ? fromManhole.TopLevelMax : fromManhole.BottomLevelMin;
                double toY = outlineCurve.TopCurve ? toManhole.TopLevelMax : toManhole.BottomLevelMin;

                // The end points use the DrawingPipe's own conversion without a view port
                // argument, while the arc points come from the DrawingPipe as device points.
                Point fromPoint = curDrawingPipe.ConvertToDrawingPipe(fromX, fromY);
                Point toPoint = curDrawingPipe.ConvertToDrawingPipe(toX, toY);
                // Each line starts where the last one ended. With three arc points this draws four
                // lines: start to arc 1, arc 1 to 2, 2 to 3, and arc 3 to end. With no arc points,
                // only the start-to-end line is drawn.
                foreach (Point arcPoint in arcPoints)
                {
                    simpleDrawer.DrawLine(fromPoint, arcPoint, curveLineSetting);
                    fromPoint = arcPoint;
                }

                simpleDrawer.DrawLine(fromPoint, toPoint, curveLineSetting);
            }
        }

        /// <summary>
        /// Рисование пересекающихся труб.
        /// </summary>
        private void DrawCrossingPipes(ISimpleDrawer simpleDrawer)
        {
            // Drawn only in the front area and only when enabled in the presentation settings.
            if (!IsFrontArea || !ContentPresentationSettings.CrossingPipe.IsDraw.Value)
            {
                return;
            }

            for (int i = 0; i < ProfileDataset.CrossingPipes.Count; i++)
            {
                ICrossingPipeObject crossingPipe = ProfileDataset.CrossingPipes[i];
                // The crossing pipe is placed at its X and the device Y of its centre level. Its
                // height goes through the interval converter because it is a length, not a
                // position.
                DrawGp.Complex.DrawCrossingPipe(
                    simpleDrawer,
                    MainViewPort.DevicePort,
                    ConvertToDeviceX(crossingPipe.FixUpX),
                    ConvertToDeviceY(crossingPipe.CrossLevelCenter),
                    ConvertToDeviceIntervalY(crossingPipe.Height),
                    ContentPresentationSettings.CrossingPipe.Area);
            }
        }

        /// <summary>
        /// Produces one DrawingPipe per dataset pipe in the same order. Other methods rely on index
        /// i here matching pipe i and manholes i and i + 1.
        /// </summary>
        private DrawingPipe[] CollectPipesToDraw(ISimpleDrawer simpleDrawer)
        {
            DrawingPipe[] drawingPipes = new DrawingPipe[ProfileDataset.Pipes.Count];

            for (int i = 0; i < ProfileDataset.Pipes.Count; i++)
            {
                IPipeObject pipeObject = ProfileDataset.Pipes[i];

                drawingPipes[i] = ConstructDrawingPipe(simpleDrawer, pipeObject);
            }


            return drawingPipes;
        }

        /// <summary>
        /// Override point for subclasses that need a different DrawingPipe. Each one is bound to
        /// the drawer and MainViewPort and carries the pipe presentation settings.
        /// </summary>
        protected virtual DrawingPipe ConstructDrawingPipe(ISimpleDrawer simpleDrawer, IPipeObject pipeObject)
        {
            return new DrawingPipe(simpleDrawer, pipeObject, MainViewPort)
            {
                PipeDrawingSettings = ContentPresentationSettings.Pipe
            };
        }

        /// <summary>
        /// Отрисовка труб.
        /// </summary>
        protected virtual void DrawPipes(ISimpleDrawer simpleDrawer, DrawingPipe[] drawingPipes)
        {
            // Pipes are drawn in both front and back areas. The front/back distinction is passed
            // on to DrawingPipe.DrawPipe.
            if (ContentPresentationSettings.Pipe.IsDraw.Value)
            {
                for (int i = 0; i < drawingPipes.Length; i++)
                {
                    DrawPipe(simpleDrawer, drawingPipes[i]);
                }
            }
        }

        protected virtual void DrawPipe(ISimpleDrawer simpleDrawer, DrawingPipe drawingPipe)
        {
            drawingPipe.DrawPipe(simpleDrawer, IsFrontArea);
        }

        /// <summary>
        /// Отрисовка колодцев.
        /// </summary>
        protected virtual void DrawManholes(ISimpleDrawer simpleDrawer)
        {
            // Manholes are drawn in any area when enabled. Only the "changed" overlay in
            // DrawManhole is limited to the front area.
            if (ContentPresentationSettings.Manhole.IsDraw.Value)
            {
                foreach (IManholeObject manholeObject in ProfileDataset.Manholes)
                {
                    DrawManhole(simpleDrawer, manholeObject);
                }
            }
        }

        protected virtual void DrawManhole(ISimpleDrawer simpleDrawer, IManholeObject manhole)
        {
            // The manhole body spans from its maximum top level to its minimum bottom level,
            // placed at its X, and is clipped against AreaBoundary by the shared drawing helper.
            DrawGp.Complex.DrawManhole(simpleDrawer, AreaBoundary, manhole.IsSelected,
                ConvertToDeviceX(manhole.FixUpX), ConvertToDeviceY(manhole.TopLevelMax),
                ConvertToDeviceY(manhole.BottomLevelMin), ContentPresentationSettings.Manhole);

            // A changed manhole also gets a second outline from its changed levels, drawn over the
            // normal one and only in the front area.
            if (IsFrontArea && manhole.IsChanged)
            {
                DrawGp.Complex.DrawChangeManhole(simpleDrawer, AreaBoundary, manhole.IsSelected,
                    ConvertToDeviceX(manhole.FixUpX), ConvertToDeviceY(manhole.ChangedTopLevelMax),
                    ConvertToDeviceY(manhole.ChangedBottomLevelMin), ContentPresentationSettings.Manhole);
            }
        }

        /// <summary>
        /// Отрисовка областей, где нет значений параметров.
        /// </summary>
        private void DrawNoValueArea(ISimpleDrawer simpleDrawer, IDomain2D mainProfileDomain2D, IViewPort2D mainProfileViewPort)
        {
            // Shades the parts of the view port's physical Y range that lie outside the vertical
            // extent of the network elements. The part below the extent and the part above it are
            // handled separately, so both bands appear when the view is taller than the extent on
            // both sides. Example: view Y 0..100 and extent 20..80 give one band below 20 and one
            // above 80.
            if (IsFrontArea && ContentPresentationSettings.Gabarite.IsDraw.Value && mainProfileDomain2D != null)
            {
                // Band below the extent. If the whole view lies below it, the full area height is
                // shaded. Otherwise the band runs from the device Y of the extent's minimum down
                // to the area's bottom edge.
                if (mainProfileViewPort.PhysicalPort.MinY < mainProfileDomain2D.MinY)
                {
                    int left = ConvertToDeviceX(mainProfileViewPort.PhysicalPort.MinX);
                    int width = ConvertToDeviceIntervalX(mainProfileViewPort.PhysicalPort.SizeX);

                    int top, height;
                    if (mainProfileViewPort.PhysicalPort.MaxY < mainProfileDomain2D.MinY)
                    {
                        top = AreaBoundary.Top;
                        height = AreaBoundary.Height;
                    }
                    else
                    {
                        top = ConvertToDeviceY(mainProfileDomain2D.MinY);
                        height = AreaBoundary.Bottom - top;
                    }

                    Rectangle noValueArea = new Rectangle(left, top, width, height);
                    simpleDrawer.DrawRectangle(noValueArea, ContentPresentationSettings.Gabarite.NoValueArea);
                }

                // Band above the extent. If the whole view lies above it, the full area height is
                // shaded. Otherwise the band runs from the area's top edge to the device Y of the
                // extent's maximum.
                if (mainProfileViewPort.PhysicalPort.MaxY > mainProfileDomain2D.MaxY)
                {
                    int left = ConvertToDeviceX(mainProfileViewPort.PhysicalPort.MinX);
                    int width = ConvertToDeviceIntervalX(mainProfileViewPort.PhysicalPort.SizeX);

                    int top;
                    int height;
                    if (mainProfileViewPort.PhysicalPort.MinY > mainProfileDomain2D.MaxY)
                    {
                        top = AreaBoundary.Top;
                        height = AreaBoundary.Height;
                    }
                    else
                    {
                        top = AreaBoundary.Top;
                        height = ConvertToDeviceY(mainProfileDomain2D.MaxY) - AreaBoundary.Top;
                    }

                    Rectangle noValueArea = new Rectangle(left, top, width, height);
                    simpleDrawer.DrawRectangle(noValueArea, ContentPresentationSettings.Gabarite.NoValueArea);
                }
            }
        }

        /// <summary>
        /// Отрисовка рельефа земли.
        /// </summary>
        private void DrawGroundLevel(ISimpleDrawer simpleDrawer)
        {
            if (!IsFrontArea || !ContentPresentationSettings.GroundLevel.IsDraw.Value)
            {
                return;
            }

            // Ground points arrive already in device coordinates for the main view port. prevIndex
            // tracks the last point actually used, not just the previous one in the list.
            IList<Point> groundPointCollection = ProfileDataset.GroundLevel.GetViewPortPoints(MainViewPort);

            for (int i = 1, prevIndex = 0; i < groundPointCollection.Count; i++)
            {
                // Points whose X is within TerrainLevelEpsolon of the last used point are skipped,
                // which merges near-duplicate columns. Example: X values 0, 1, 5 with epsilon 2
                // skip 1, draw 0 to 5, then continue from 5.
                if (Math.Abs(groundPointCollection[prevIndex].X - groundPointCollection[i].X) >
                    simpleDrawer.TerrainLevelEpsolon)
                {
                    // The quad closes down to device Y 0, so the filled modes shade the column
                    // between the ground line and Y 0. Line mode uses only the two ground points.
                    Point[] pointArray =
                    {
                        groundPointCollection[prevIndex],
                        new Point(groundPointCollection[prevIndex].X, 0),
                        new Point(groundPointCollection[i].X, 0),
                        groundPointCollection[i]
                    };
                    prevIndex = i;
                    switch (ContentPresentationSettings.GroundLevel.Type.Value)
                    {
                        case GroundLevelType.Line:
                            simpleDrawer.DrawLine(pointArray[0], pointArray[3],
                                ContentPresentationSettings.GroundLevel.Line);
                            break;
                        case GroundLevelType.Fill:
                            simpleDrawer.DrawPolygon(pointArray, ContentPresentationSettings.GroundLevel.Area);
                            break;
                        case GroundLevelType.FillGradient:
                            simpleDrawer.DrawPolygon(pointArray,
                                ContentPresentationSettings.GroundLevel.GradientArea);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Отрисовывает кривую значений для труб профиля.
        /// </summary>
        /// <param name="simpleDrawer"></param>
        /// <param name="drawingPipe"></param>
        /// <param name="fromManhole"></param>
        /// <param name="toManhole"></param>
        /// <param name="curveSegment"></param>
        /// <param name="curveDrawingSettings"></param>
        /// <param name="curveViewPortConverter"></param>
        protected virtual void DrawCurveLineForPipe(
            ISimpleDrawer simpleDrawer,
            DrawingPipe drawingPipe,
            IManholeObject fromManhole,
            IManholeObject toManhole,
            ResultCurveSegment curveSegment,
            ResultCurveDrawingSettings curveDrawingSettings,
            IViewPortDeviceConverter curveViewPortConverter
        )
        {
            // All shared curve painting ends here. The segment is converted through the
            // DrawingPipe with the curve's own converter, dropped if it lies entirely left or
            // right of the visible bounds, reshaped when vertical, drawn, and then optionally
            // filled. Visibility is checked only horizontally.
            IPipeObject pipeObject = drawingPipe.Pipe;
            IFOGLineSetting lineSetting = curveDrawingSettings.LineSetting;
            IFOGAreaSetting fillAreaSetting = curveDrawingSettings.FillAreaSetting;

            Point fromPoint = drawingPipe.ConvertToDrawingPipe(curveSegment.FromX, curveSegment.FromY, curveViewPortConverter);
            Point toPoint = drawingPipe.ConvertToDrawingPipe(curveSegment.ToX, curveSegment.ToY, curveViewPortConverter);

            int manholeWidth = DrawGp.Complex.GetManholeWidth(simpleDrawer);

            var visibleBoundsRectangle = simpleDrawer.GetVisibleBoundsRectangle();

            // линия не видна - по горизонтали она вне области рисования
            if (visibleBoundsRectangle.Left > fromPoint.X && visibleBoundsRectangle.Left > toPoint.X)
            {
                return;
            }

            if (visibleBoundsRectangle.Right < fromPoint.X && visibleBoundsRectangle.Right < toPoint.X)
            {
                return;
            }

            // Only an exactly vertical segment (equal physical X) gets reshaped, and only when
            // that X is the pipe's start or end.
            if (curveSegment.FromX == curveSegment.ToX)
            {
                DrawCurveValueChangeAtManhole(curveSegment.FromX, ref fromPoint, ref toPoint, pipeObject, manholeWidth);
            }

            // рисуем кривую
            simpleDrawer.DrawLine(fromPoint, toPoint, lineSetting);

            // заполняем трубу при необходимости
            if (curveDrawingSettings.NeedToFillPipe)
            {
                // The fill runs after the line, using the original physical segment rather than
                // the reshaped device points.
                FillPipeWithManholes(simpleDrawer, drawingPipe, curveViewPortConverter, curveSegment,
                    fromManhole, toManhole, fillAreaSetting);
            }
        }

        /// <summary>
        /// Works on the caller's points by ref. Vertical segments away from the pipe ends are left
        /// unchanged and drawn as given.
        /// </summary>
        private static void DrawCurveValueChangeAtManhole(double fromX, ref Point fromPoint, ref Point toPoint, IPipeObject pipeObject,
            int manholeWidth)
        {
            if (fromX == pipeObject.FixUpX || fromX == pipeObject.FixUpNextX)
            {
                // Moves the start point 2 * manholeWidth px outward, left at the pipe start and
                // right at its end. Both points are the caller's, so the line it then draws is
                // the one shaped here.
                fromPoint.X = fromX == pipeObject.FixUpX
                    ? fromPoint.X - 2 * manholeWidth
                    : fromPoint.X + 2 * manholeWidth;

                // A real step (different Y values) gets one extra pixel outward, so it stays a
                // visible line after both Y values are made equal below.
                if ((fromPoint.Y != toPoint.Y))
                {
                    fromPoint.X = fromPoint.X + (fromX == pipeObject.FixUpX ? -1 : 1);
                }

                // Both points move to the larger device Y, turning the step into a horizontal
                // stub. Example: manholeWidth 5, from (200,40) and to (200,60) at the pipe start
                // give from X 190, then 189 for the step, and the line (189,60)-(200,60).
                int yValue = Math.Max(fromPoint.Y, toPoint.Y);
                fromPoint.Y = yValue;
                toPoint.Y = yValue;
            }
        }

        /// <summary>
        /// Fills the pipe under the segment first, then each end manhole that the segment touches.
        /// The two manholes are handled independently, and null ones are skipped.
        /// </summary>
        protected virtual void FillPipeWithManholes(ISimpleDrawer simpleDrawer, DrawingPipe drawingPipe,
            IViewPortDeviceConverter curveViewPortConverter, ResultCurveSegment curveSegment,
            IManholeObject fromManhole, IManholeObject toManhole, IFOGAreaSetting fillAreaSetting)
        {
            FillPipeItself(simpleDrawer, drawingPipe, curveSegment, fillAreaSetting);
            FillManholesToBothSides(simpleDrawer, curveViewPortConverter, fromManhole, toManhole, curveSegment,
                fillAreaSetting);
        }

        protected virtual void FillPipeItself(ISimpleDrawer simpleDrawer, DrawingPipe drawingPipe, ResultCurveSegment curveSegment, IFOGAreaSetting fillAreaSetting)
        {
            drawingPipe.FillPipe(simpleDrawer, fillAreaSetting, curveSegment);
        }

        private void FillManholesToBothSides(ISimpleDrawer simpleDrawer, IViewPortDeviceConverter curveViewPortConverter, IManholeObject fromManhole, IManholeObject toManhole, ResultCurveSegment curveSegment, IFOGAreaSetting fillAreaSetting)
        {
            FillManhole(fromManhole, simpleDrawer, fillAreaSetting, curveSegment, curveViewPortConverter);
            FillManhole(toManhole, simpleDrawer, fillAreaSetting, curveSegment, curveViewPortConverter);
        }

        /// <summary>
        /// Same test as GetFillAreaSetting but without the line-setting check, so the two agree
        /// whenever a line setting is present.
        /// </summary>
        private static bool NeedToFillThePipe(IFOGBaseResultElement resultElement)
        {
            return resultElement is IFOGPipeFillingCurveResultElement curveResultElement && curveResultElement.FillPipe;
        }

        protected virtual void FillManhole(IManholeObject manholeObject, ISimpleDrawer simpleDrawer,
            IFOGAreaSetting areaSetting, ResultCurveSegment curveSegment,
            IViewPortDeviceConverter curveViewPortConverter)
        {
            // Null is expected here: callers pass null for the end that does not belong to the
            // segment.
            if (manholeObject == null)
            {
                return;
            }

            double manholeX = manholeObject.FixUpX;

            // A manhole is filled only when its X equals one of the segment's end X values
            // exactly. Segments ending inside a pipe leave the manholes untouched.
            if (!(manholeX == curveSegment.FromX) && !(manholeX == curveSegment.ToX))
            {
                return;
            }

            double manholeTopY = manholeObject.TopLevelMax;
            double manholeBottomY = manholeObject.BottomLevelMin;

            // The fill top is the curve value at the matching end, never below the manhole bottom.
            // When both ends match, the From end wins. Example: bottom 10 and FromY 8 give top 10,
            // so the fill has zero height.
            if (manholeX == curveSegment.FromX)
            {
                manholeTopY = (curveSegment.FromY < manholeBottomY) ? manholeBottomY : curveSegment.FromY;
            }
            else if (manholeX == curveSegment.ToX)
            {
                manholeTopY = (curveSegment.ToY < manholeBottomY) ? manholeBottomY : curveSegment.ToY;
            }

            DrawGp.Complex.FillManhole(simpleDrawer, curveViewPortConverter.ConvertToDeviceX(manholeX),
                curveViewPortConverter.ConvertToDeviceY(manholeTopY),
                curveViewPortConverter.ConvertToDeviceY(manholeBottomY),
                areaSetting);
        }

        #endregion


        /// <summary>
        /// Drawing is also refused while the parent area has no settings, on top of whatever the
        /// base class requires.
        /// </summary>
        public override bool CanDrawArea()
        {
            return base.CanDrawArea() && Settings != null;
        }
    }
}
