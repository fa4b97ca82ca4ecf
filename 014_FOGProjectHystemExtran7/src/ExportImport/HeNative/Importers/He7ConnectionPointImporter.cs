/*
 * Imports connection points as line features into the ConnectionPoint element, one per RohrDO
 * entity, through the base class's pipe-extension import flow. Connection points are cached next
 * to the parent network so the base can find pipes that have no connection point yet. Transport
 * entities with none of the listed reference types are refused. Geometry comes from the entity's
 * own line when it has one, otherwise from the coordinates of its upper and lower manholes, so
 * ManholeCoordinateLocator must be set before any Assign call.
 */
using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7ConnectionPointImporter : He7PurePipeExtensionImporter<RohrDO>, IHe7NativeManholeLocatorUser
    {
        #region Properties

        /// <summary>
        /// Set from outside through IHe7NativeManholeLocatorUser; Assign uses it without a null
        /// check.
        /// </summary>
        public IManholeCoordinateLocator ManholeCoordinateLocator { get; set; }

        #endregion Properties

        #region Constructors

        public He7ConnectionPointImporter(IFogStructure structure) : base(structure)
        {
            ElementToImportInto = this.Structure["ConnectionPoint"];
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Connection points are cached after the base caching because
        /// HasParentButNoStructureOfSameClass queries HasConnectionPoint.
        /// </summary>
        protected override void CacheParentNetworkSubdomain()
        {
            base.CacheParentNetworkSubdomain();
            m_geodatabaseCache.CacheConnectionPoints();
        }

        protected override void Assign(RohrDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            // Assign base values
            ElementToImportInto.SetRowValue(row, "ConnectionPointID", entity.Name);
            ElementToImportInto.SetRowValue(row, "TotalArea", entity.Gesamtflaeche);
            ElementToImportInto.SetRowValue(row, "Type",
                                            (short)He7NativeDomainsConverter.GetHeSewerSystemType(entity.Kanalart));

            // Assign geometry
            var fromPoint = ManholeCoordinateLocator.GetNodeCoordinates(entity.SchachtObenRef, entity.SchachtOben, ImportMode);
            var toPoint = ManholeCoordinateLocator.GetNodeCoordinates(entity.SchachtUntenRef, entity.SchachtUnten, ImportMode);
            // A non-empty entity line is converted from the calculation spatial reference into the
            // element's own spatial reference.
            if (entity.Geometry != null && !entity.Geometry.IsEmpty)
            {
                var esriPolyline =
                    DotSpatialPolylineConverter.CreateEsriPolylineFromDotSpatialLineString(entity.Geometry,
                                                                                           Structure.CalculationSpatialReference,
                                                                                           ElementToImportInto.ESRISpatialReference);
                ((ESRI.ArcGIS.Geodatabase.IFeatureBuffer)row).Shape = esriPolyline;
            }
            else
            {
                // If the locator returns null for a manhole, its coordinates reach AssignToLine as
                // null.
                AssignToLine(row, fromPoint?.X, fromPoint?.Y, toPoint?.X, toPoint?.Y);
            }
        }

        protected override void EliminateConcurrentStructures(RohrDO entity)
        {
        }

        /// <summary>
        /// True only for a name that is a cached pipe and has no cached connection point.
        /// </summary>
        protected override bool HasParentButNoStructureOfSameClass(RohrDO entity)
        {
            return m_geodatabaseCache.IsPipe(entity.Name) && !m_geodatabaseCache.HasConnectionPoint(entity.Name);
        }

        protected override bool CantInsertEntity(RohrDO entity)
        {
            // Example: a Transporthaltung entity whose ListRefs holds only other types returns
            // true and is not inserted; with one FlaecheDO it falls through to the base check.
            if (entity.Transporthaltung)
            {
                if (!entity.ListRefs.Any(b => b is FlaecheDO ||
                                              b is EinzeleinleiterDO ||
                                              b is GipsEinzugsflaecheDO ||
                                              b is RegenwasserbehandlungDO))
                {
                    return true;
                }
            }
            return base.CantInsertEntity(entity);
        }

        #endregion Methods
    }
}
