/*
 * Chooses how a profile pipe is drawn from the type string of the first structure attached to it.
 * It also suppresses the fill and result curve for pipes that carry structures.
 * ConstructDrawingPipe builds the drawing object. FillPipeItself and DrawCurveLineForPipe later
 * receive that object's Pipe and check the same structure count. A pipe with at least one
 * structure is therefore drawn only by its structure drawer, while plain pipes keep the base
 * behaviour.
 */
using System;

using FOG.Interfaces;
using FOG.Interfaces.Settings;
using FOG.GraphControls;
using FOG.GraphControls.Drawers;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.Drawers
{
    internal sealed class He7ProfileDrawAreaDrawer : BaseProfileDrawAreaDrawer
    {
        #region Overrides of BaseProfileDrawAreaDrawer

        /// <summary>
        /// Each check casts pipeObject to IFogNetworkPathPipe, so any other pipe object throws
        /// InvalidCastException here. Only Structures[0] is inspected, so later structures do not
        /// affect the choice. The string comparisons are ordinal and case-sensitive.
        /// </summary>
        protected override DrawingPipe ConstructDrawingPipe(ISimpleDrawer simpleDrawer, IPipeObject pipeObject)
        {
            if (((IFogNetworkPathPipe)pipeObject).Structures.Count > 0)
            {
                if (((IFogNetworkPathPipe)pipeObject).Structures[0].Type == "Throttle")
                {
                    // A throttle gets its own drawer but reuses the weir presentation setting.
                    return new He7DrawingThrottle(simpleDrawer, pipeObject, base.MainViewPort)
                    {
                        PipeDrawingSettings = ContentPresentationSettings.Structures.WeirSetting
                    };
                }
            }
            if (((IFogNetworkPathPipe)pipeObject).Structures.Count == 0)
            {
                return base.ConstructDrawingPipe(simpleDrawer, pipeObject);
            }
            if (((IFogNetworkPathPipe)pipeObject).Structures[0].Type == "Pump")
            {
                return new DrawingPump(simpleDrawer, pipeObject, MainViewPort)
                {
                    PipeDrawingSettings = ContentPresentationSettings.Structures.PumpSetting
                };
            }
            if (((IFogNetworkPathPipe)pipeObject).Structures[0].Type == "Weir")
            {
                return new DrawingWeir(simpleDrawer, pipeObject, MainViewPort)
                {
                    PipeDrawingSettings = ContentPresentationSettings.Structures.WeirSetting
                };
            }
            if (((IFogNetworkPathPipe)pipeObject).Structures[0].Type == "Orifice")
            {
                return new DrawingOrifice(simpleDrawer, pipeObject, MainViewPort)
                {
                    PipeDrawingSettings = ContentPresentationSettings.Structures.RegulationSetting
                };
            }
            // A first structure with any other type string falls back to the base drawer. The fill
            // and curve overrides below still skip such a pipe, because its structure count is not
            // zero.
            return base.ConstructDrawingPipe(simpleDrawer, pipeObject);
        }

        protected override void FillPipeItself(ISimpleDrawer simpleDrawer, DrawingPipe drawingPipe, ResultCurveSegment curveSegment, IFOGAreaSetting fillAreaSetting)
        {
            if (((IFogNetworkPathPipe)drawingPipe.Pipe).Structures.Count == 0)
            {
                base.FillPipeItself(simpleDrawer, drawingPipe, curveSegment, fillAreaSetting);
            }
        }

        protected override void DrawCurveLineForPipe(ISimpleDrawer simpleDrawer, DrawingPipe drawingPipe, IManholeObject fromManhole, IManholeObject toManhole, ResultCurveSegment curveSegment, ResultCurveDrawingSettings curveDrawingSettings, IViewPortDeviceConverter curveViewPortConverter)
        {
            if (((IFogNetworkPathPipe)drawingPipe.Pipe).Structures.Count == 0)
            {
                base.DrawCurveLineForPipe(simpleDrawer, drawingPipe, fromManhole, toManhole, curveSegment,
                                          curveDrawingSettings, curveViewPortConverter);
            }
        }

        #endregion
    }
}
