/*
 * Shared base for exporting basin-like storage structures into the native model. DoExport loads
 * the basin surface table data and keeps its errors, runs the base row export while that data is
 * held in a field, then disposes it and logs the IDs of failed curves. For each row, Assign copies
 * the point coordinates and storage parameters. When the subclass hook says so, Assign also
 * attaches a height-to-surface table found by the entity's name. CacheExistingIds also builds a
 * cache of existing manholes and outlets, which subclasses use for ID conflict checks.
 */
namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using FOG.Common.ArcGisSystem;

    using Evdania.Extran.Data.DataObjects;

    internal abstract class He7BasinBaseExporter<T> : He7ManholeStructureExporter<T>
        where T : SpeicherbauwerkDO
    {
        #region Fields

        /// <summary>
        /// Created in CacheExistingIds; subclasses read it to detect other model objects that
        /// already use an ID.
        /// </summary>
        protected Cache.He7NativeManholesCache m_modelCache;

        /// <summary>
        /// Set only while DoExport runs, so AssignTabularData works only when Assign is reached
        /// from inside base.DoExport.
        /// </summary>
        private IHe7TabularDataDataset m_tabularData;

        #endregion Fields

        #region Constructors

        protected He7BasinBaseExporter(
            Interfaces.IFogProject project)
            : base(project)
        {
        }

        #endregion Constructors

        #region Methods

        protected override void DoExport(
            IHe7NativeObjectModel model)
        {
            var tabularDataStructure = new SpecificObjects.TabularData.He7TabularDataWorkspace();
            tabularDataStructure.Initialize(Structure);
            m_tabularData = tabularDataStructure[TabularDataTypes.BasinSurface];

            // Errors are captured before the export and reported only after it finishes, so they
            // become one log entry.
            var failures = m_tabularData.LoadDataRemovingFailures().Errors;

            base.DoExport(model);

            // The loaded items are disposed and the field cleared once every row has gone through
            // base.DoExport.
            m_tabularData.Items.Dispose();
            m_tabularData = null;

            // One message lists the row IDs of all failed curves as a comma-separated list.
            if (failures.Any())
            {
                Logger.Add(
                    string.Format(
                        Properties.Resources.ERRONEOUS_CURVES_ARE_FOUND_TEMPLATE,
                        ExportedElement.DisplayName,
                        FogQueryConstructor.CreateCommaSeparatedList(failures.Select(f => f.Provider.Row.ID), true)));
            }
        }

        protected override void CacheExistingIds(
            IHe7NativeObjectModel model)
        {
            base.CacheExistingIds(model);

            m_modelCache =
                new Cache.He7NativeManholesCache(model);
            m_modelCache.CacheOutlets();
            m_modelCache.CacheManholes();
        }

        protected override void Assign(
            T entity,
            ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            // The buffer is cast to a feature buffer; a shape that is not a point, or is empty,
            // yields coordinates of 0.
            var pointShape = ((ESRI.ArcGIS.Geodatabase.IFeatureBuffer)row).Shape as ESRI.ArcGIS.Geometry.IPoint;

            entity.XKoordinate = pointShape != null &&
                !pointShape.IsEmpty ? pointShape.X : 0;
            entity.YKoordinate = pointShape != null &&
                !pointShape.IsEmpty ? pointShape.Y : 0;
            entity.Anfangswasserstand = ExportedElement.GetNullableRowValue<double>(row, "StartWaterLevel");
            entity.Ueberstauflaeche = ExportedElement.GetNullableRowValue<double>(row, "OverflowArea");
            entity.Verdunstungsfaktor = ExportedElement.GetNullableRowValue<double>(row, "EvaporationFactor");
            // A missing Remobilisierung becomes false and a missing threshold becomes 25, so these
            // two fields are never left null.
            entity.Remobilisierung = ExportedElement.GetNullableRowValue<bool>(row, "Remobilisierung") ?? false;
            entity.RemobilisierungSchwelle = ExportedElement.GetNullableRowValue<double>(row, "RemobilisierungSchwelle") ?? 25;

            // The subclass decides from the entity as filled so far whether a surface table is
            // attached.
            if (NeedsTabularData(entity))
            {
                AssignTabularData(entity);
            }
        }

        protected abstract bool NeedsTabularData(
            T entity);

        private void AssignTabularData(
            SpeicherbauwerkDO entity)
        {
            // Table entries are keyed by the entity name; if there is no entry, Tabelle is left
            // unchanged.
            var item = m_tabularData.Items.GetById(entity.Name);
            if (item != null)
            {
                // Null points are dropped and the rest sorted by ascending height, e.g. heights 3,
                // 1, 2 become pairs (1, s1), (2, s2), (3, s3).
                var values = item.TableValues.Cast<IHe7BasinSurfaceTabularPoint>()
                    .Where(point => point != null)
                    .OrderBy(point => point.Height)
                                 .Select(point => new Evdania.Basestructures.EvdaniaKeyValuePair<double, double>(point.Height, point.Surface))
                    .ToList();

                entity.Tabelle = new List<Evdania.Basestructures.EvdaniaKeyValuePair<double, double>>(values);
            }
        }

        #endregion Methods
    }
}
