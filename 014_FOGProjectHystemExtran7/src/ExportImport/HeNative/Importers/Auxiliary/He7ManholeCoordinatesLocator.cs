/*
 * Resolves a 2D position for an entity being imported by combining a node's own X/Y coordinates
 * with a name-keyed cache of positions read from the existing "Manhole" layer.
 * CacheManholeCoordinates must run before GetNodeCoordinates, because the lookup helpers read the
 * dictionary it creates and would hit a null reference otherwise. The import mode decides which
 * source wins: Update yields null for names missing from the cache, NewElements keeps a cached
 * position when one exists, and entities that are not KnotenDO fall back to the cache unless the
 * mode is NewOrReplace.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.Auxiliary
{
    internal class He7ManholeCoordinatesLocator : IManholeCoordinateLocator
    {
        private readonly IFogStructure m_structure;
        /// <summary>
        /// Keyed by ManholeID; null until CacheManholeCoordinates runs, and replaced by a fresh
        /// dictionary on each call to it.
        /// </summary>
        private IDictionary<string, IPoint2D> m_manholeCoordinates;

        public He7ManholeCoordinatesLocator(IFogStructure structure)
        {
            m_structure = structure;
        }

        public IPoint2D GetNodeCoordinates(IBusinessEntity knotenEntity, string knotenName, He7NativeImportExportMode importMode)
        {
            var knotenDO = knotenEntity as KnotenDO;
            if (importMode == He7NativeImportExportMode.Update && !ManholeExists(knotenName))
            {
                return null;
            }

            if (importMode == He7NativeImportExportMode.NewElements && ManholeExists(knotenName))
            {
                return GetExistingManholeCoordinates(knotenName);
            }

            // A node uses only its own coordinates here; if either one is missing the result is
            // null, with no fallback to the cache.
            if (knotenDO != null)
            {
                // Pipe networks containg XKoordinate, YKoordinate
                if (!knotenDO.XKoordinate.HasValue ||
                    !knotenDO.YKoordinate.HasValue)
                {
                    return null;
                }
                return new Point2D(knotenDO.XKoordinate.Value, knotenDO.YKoordinate.Value);
            }

            // Non-node entities fall back to a cached manhole position when a name is given and
            // the mode is not NewOrReplace.
            if (importMode != He7NativeImportExportMode.NewOrReplace && !String.IsNullOrEmpty(knotenName))
            {
                return GetExistingManholeCoordinates(knotenName);
            }


            return null;
        }

        public void CacheManholeCoordinates()
        {
            m_manholeCoordinates = new ConcurrentDictionary<string, IPoint2D>();
            var manholeLayer = m_structure["Manhole"];
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(manholeLayer, false, true, "ManholeID"), String.Empty);
            using (var selection = FOGCursor.MakeSearchCursor(manholeLayer, queryFilter, true))
            {
                foreach (IFeature feature in selection.Features)
                {
                    if (GeometryUtils.IsNullOrEmpty(feature.Shape))
                    {
                        continue;
                    }

                    // A feature whose shape can't be cast to a point, or whose ID can't be read,
                    // is skipped rather than aborting the whole cache build.
                    try
                    {
                        var point = (IPoint)feature.Shape;
                        var manholeId = manholeLayer.GetRowValue<string>(feature, "ManholeID");
                        // Indexer assignment means a duplicate ManholeID keeps the position of the
                        // last feature read.
                        m_manholeCoordinates[manholeId] = new Point2D(point.X, point.Y);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }
        }

        private IPoint2D GetExistingManholeCoordinates(string manholeName)
        {
            if (m_manholeCoordinates.ContainsKey(manholeName))
            {
                return m_manholeCoordinates[manholeName];
            }
            return null;
        }

        private bool ManholeExists(string manholeName)
        {
            return m_manholeCoordinates.ContainsKey(manholeName);
        }

    }
}
