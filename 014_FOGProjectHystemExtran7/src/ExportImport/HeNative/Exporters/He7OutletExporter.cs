using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Cache;
using FOG.Project.HystemExtran7.SpecificObjects.TimeSeries;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Class that is a <see cref="He7ManholeStructureExporter{TEntity}"/> for the export of Outlets.
    /// </summary>
    internal sealed class He7OutletExporter : He7ManholeStructureExporter<AuslassDO>
    {
        private He7NativeManholesCache m_modelCache;
        private IHe7TimeSeriesDataset m_levelByHours;
        private IHe7TimeSeriesDataset m_levelByTimestamp;

        /// <summary>
        /// Initializes a new instance of the <see cref="He7OutletExporter"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        public He7OutletExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["Outlet"];
        }

        /// <summary>
        /// Executes the export.
        /// </summary>
        /// <param name="model">The model.</param>
        protected override void DoExport(IHe7NativeObjectModel model)
        {
            // Both datasets must be loaded before the base export, because Assign reads them for
            // each outlet.
            var timeSeriesWorkspace = new He7TimeSeriesWorkspace();
            timeSeriesWorkspace.Initialize(Structure);
            m_levelByHours = timeSeriesWorkspace[TimeSeriesTypes.OutletLevelHours];
            m_levelByTimestamp = timeSeriesWorkspace[TimeSeriesTypes.OutletLevelTimestamp];
            m_levelByHours.LoadData();
            m_levelByTimestamp.LoadData();

            base.DoExport(model);
            // The items are disposed only on normal completion; an exception in the base export
            // skips this.
            m_levelByHours.Items.Dispose();
            m_levelByTimestamp.Items.Dispose();

            m_levelByHours = null;
            m_levelByTimestamp = null;
        }

        /// <summary>
        /// Caches the existing ids.
        /// </summary>
        /// <param name="model">The model.</param>
        protected override void CacheExistingIds(IHe7NativeObjectModel model)
        {
            base.CacheExistingIds(model);

            // The cache is built from the model and feeds HasConcurrentItemOfSameId, so it must
            // exist before any duplicate-id checks.
            m_modelCache = new He7NativeManholesCache(model);
            m_modelCache.CacheBasins();
            m_modelCache.CacheSoakaways();
            m_modelCache.CacheManholes();
        }

        /// <summary>
        /// Deletes items with the same id from the according tables in the model.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="id">The id.</param>
        protected override void DeleteConcurrentsInModel(IHe7NativeObjectModel model, string id)
        {
            // An outlet id must be unique across the manhole-type tables, so entries of the same
            // id are removed from all three.
            model.DeleteEntity<SpeicherschachtDO>(id);
            model.DeleteEntity<VersickerungselementDO>(id);
            model.DeleteEntity<SchachtDO>(id);
        }

        /// <summary>
        /// Determines whether the cache contains an item with the specified id in HE7 basin/ manhole or soakaway.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>
        ///   <c>true</c> if the cache contains an item with the specified id in HE7 basin/ manhole or soakaway; otherwise, <c>false</c>.
        /// </returns>
        protected override bool HasConcurrentItemOfSameId(string id)
        {
            return m_modelCache.ContainsBasin(id) || m_modelCache.ContainsManhole(id) || m_modelCache.ContainsSoakaway(id);
        }

        /// <summary>
        /// Assigns the specified Extran Era Outlet entity with the values from the specified Outlet row.
        /// </summary>
        /// <param name="entity">The Outlet entity to which the values will be assigned.</param>
        /// <param name="row">The row.</param>
        protected override void Assign(AuslassDO entity, IRowBuffer row)
        {
            // A missing or empty shape gives coordinates (0, 0) rather than an error.
            var point = ((IFeatureBuffer)row).Shape as IPoint;
            entity.XKoordinate = point != null && !point.IsEmpty ? point.X : 0;
            entity.YKoordinate = point != null && !point.IsEmpty ? point.Y : 0;

            OutletType type = ExportedElement.GetRowValueOrDefault<OutletType>(row, "Type");
            entity.Typ = He7NativeDomainsConverter.GetNativeHe7OutletType(type);

            entity.Rueckschlagklappe = ExportedElement.GetRowValueOrDefault<bool>(row, "OneWay");
            entity.KonstanterWasserspiegel = ExportedElement.GetNullableRowValue<double>(row, "WaterLevel");
            entity.Messdaten = ExportedElement.GetRowValue<string>(row, "MeasurementDataId");

            // Only the tide-curve and time-series outlet types get a table; other types leave
            // Tabelle and Zeitreihe as they are.
            this.AssignTimeSeries(entity, type);
        }

        private void AssignTimeSeries(AuslassDO entity, OutletType outletType)
        {
            if (outletType == OutletType.TideCurve)
            {
                // Curves are matched by the outlet name; an outlet without a curve keeps its table
                // unchanged.
                IFogDatabaseTableBasedSpecialItem levelByHours = m_levelByHours.Items.GetById(entity.Name);
                if (levelByHours != null)
                {
                    IEnumerable<EvdaniaKeyValuePair<double, double>> timeSeries =
                        levelByHours.TableValues.Cast<IHe7OutletTideTimePoint>()
                                          .Where(point => point != null)
                                          .Select(point => new EvdaniaKeyValuePair<double, double>(point.Hour, point.WaterLevel));

                    entity.Tabelle = new List<EvdaniaKeyValuePair<double, double>>(timeSeries);
                }
            }
            else if (outletType == OutletType.TimeSeries)
            {
                // Time series are looked up by the outlet name, in the same way as tide curves.
                IFogDatabaseTableBasedSpecialItem levelByTimestamp = m_levelByTimestamp.Items.GetById(entity.Name);
                if (levelByTimestamp != null)
                {
                    IEnumerable<EvdaniaKeyValuePair<TimeSpan, double>> timeSeries =
                        levelByTimestamp.TableValues.Cast<IHe7OutletFullTimePoint>()
                                         .Where(point => point != null)
                                         .Select(point => new EvdaniaKeyValuePair<TimeSpan, double>(point.Time, point.WaterLevel));

                    entity.Zeitreihe = new List<EvdaniaKeyValuePair<TimeSpan, double>>(timeSeries);
                }
            }
        }
    }
}
