/*
 * Computes the physical port of the profile view port named by a unit.
 * GetPhysicalPortWithConstrains copies the source. For the main profile with a manual extent it
 * uses the manual bounds; otherwise it replaces X and/or Y with that unit's full extent, as the
 * settings ask. Every other profile then takes the main profile's X range, and last the main
 * profile's Y size is set from the height factor. The properties must be set before the call;
 * without Settings the plain copy is returned.
 */
using System.Drawing;
using FOG.GraphControls.CoordinatePrimitive;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.WorkArea.Profile
{
    /// <summary>
    /// Applies the zoom settings of the longitudinal profile to a physical port: manual extent, full
    /// extent by X or Y, and the height factor (vertical exaggeration) of the main profile.
    /// </summary>
    internal sealed class WorkAreaPhysicalPortResizeStrategy
    {
        public IViewPort2DList ViewPorts { get; set; }

        public Rectangle AreaBoundary { get; set; }

        public string MainProfileUnit { get; set; }

        public IProfileWorkAreaSetting Settings { get; set; }

        /// <summary>
        /// Width of the work area in meters of the output device.
        /// </summary>
        public double WidthInInternalMeters { get; set; }

        public IDomain2dCollection FullExtents { get; set; }

        public IDomain2D GetPhysicalPortWithConstrains(IDomain2D source, string unit)
        {
            // Works on a copy, so the caller's source port is never changed.
            IDomain2D result = new Domain2D(source);
            if (Settings == null)
                return result;

            bool isMainProfile = unit == MainProfileUnit;
            IDomain2D fullExtent = FullExtents != null && unit != null && FullExtents.ContainsKey(unit)
                ? FullExtents[unit]
                : null;

            if (isMainProfile && Settings.IsManualExtentSetting.Value)
            {
                // Set takes minimum and size, so each size is the manual maximum minus the manual
                // minimum.
                result.Set(Settings.ManualExtentMinX.Value, Settings.ManualExtentMinY.Value,
                    Settings.ManualExtentMaxX.Value - Settings.ManualExtentMinX.Value,
                    Settings.ManualExtentMaxY.Value - Settings.ManualExtentMinY.Value);
            }
            else if (fullExtent != null)
            {
                if (Settings.IsZoomFullExtentByX.Value)
                {
                    result.MinX = fullExtent.MinX;
                    result.SizeX = fullExtent.SizeX;
                }
                if (Settings.IsZoomFullExtentByY.Value)
                {
                    result.MinY = fullExtent.MinY;
                    result.SizeY = fullExtent.SizeY;
                }
            }

            // Every profile shares the stationing of the main one.
            if (!isMainProfile && ViewPorts != null && MainProfileUnit != null && ViewPorts.ContainsName(MainProfileUnit))
            {
                // This runs after the full-extent step, so it overrides an X range taken from
                // there; an empty main port leaves X as it is.
                IDomain2D mainPort = ViewPorts[MainProfileUnit].PhysicalPort;
                if (mainPort != null && !mainPort.IsEmpty)
                {
                    result.MinX = mainPort.MinX;
                    result.SizeX = mainPort.SizeX;
                }
            }

            int heightFactor = Settings.ValueZoomOverHeightFactor.Value;
            if (isMainProfile && Settings.IsZoomOverHeightFactor.Value && heightFactor > 0 &&
                AreaBoundary.Width > 0 && AreaBoundary.Height > 0)
            {
                double middleY = result.MiddleY;
                // Example: SizeX 1000, area 800 by 400 and factor 10 give SizeY = 1000 * 400 /
                // (800 * 10) = 50. The cast avoids integer division, and MiddleY is saved and
                // restored so the range shrinks or grows about its centre.
                result.SizeY = result.SizeX * AreaBoundary.Height / (AreaBoundary.Width * (double)heightFactor);
                result.MiddleY = middleY;
            }

            return result;
        }
    }
}
