/*
 * Imports outlets into the "Outlet" element and writes their water-level tables into two
 * time-series datasets. An outlet sits on a manhole, so a parent manhole importer is supplied, and
 * a manhole geodatabase cache decides which existing manholes need their outlet added. The same
 * cache decides which basin or soakaway with the same name must be deleted. DoImport loads both
 * time-series datasets and sets up the coordinate locator before the base import, and saves and
 * disposes the datasets afterwards. Assign uses these fields, so they are valid only during that
 * window. ClearTable deletes every stored outlet level series, both hour-based and
 * timestamp-based.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Cache;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.Auxiliary;
using FOG.Project.HystemExtran7.SpecificObjects.TimeSeries;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7OutletImporter : He7StructureCeneteredImporter<AuslassDO>
    {
        private readonly He7ManholeGeodatabaseCache m_geodatabaseCache;

        /// <summary>
        /// Holds tide-curve series (hour to water level). It is null outside DoImport.
        /// </summary>
        private IHe7TimeSeriesDataset m_levelByHours;
        /// <summary>
        /// Holds timestamp-based series (time to water level). It is null outside DoImport.
        /// </summary>
        private IHe7TimeSeriesDataset m_levelByTimestamp;
        private He7MissingNodeCoordinatesLocator m_missingCoordinatesLocator;

        public He7OutletImporter(IFogStructure structure) : base(structure)
        {
            ElementToImportInto = Structure["Outlet"];
            m_geodatabaseCache = new He7ManholeGeodatabaseCache(structure);
        }

        protected override void ClearTable(IHe7NativeObjectModel model)
        {
            base.ClearTable(model);

            var workspace = new He7TimeSeriesWorkspace();
            workspace.Initialize(Structure);
            m_levelByHours = workspace[TimeSeriesTypes.OutletLevelHours];
            m_levelByHours.LoadData();

            // Delete and save only when items exist. The items are disposed either way.
            if (m_levelByHours.Items.Any())
            {
                var idsToDelete = new List<string>();

                foreach (IFogDatabaseTableBasedSpecialItem item in m_levelByHours.Items)
                    idsToDelete.Add(item.ID);

                m_levelByHours.DeleteItems(idsToDelete);
                m_levelByHours.SaveData();
            }

            m_levelByHours.Items.Dispose();
            m_levelByHours = null;

            // The second dataset is cleared in the same way as the hour-based one.
            m_levelByTimestamp = workspace[TimeSeriesTypes.OutletLevelTimestamp];
            m_levelByTimestamp.LoadData();

            if (m_levelByTimestamp.Items.Any())
            {
                var idsToDelete = new List<string>();

                foreach (IFogDatabaseTableBasedSpecialItem item in m_levelByTimestamp.Items)
                    idsToDelete.Add(item.ID);

                m_levelByTimestamp.DeleteItems(idsToDelete);
                m_levelByTimestamp.SaveData();
            }

            m_levelByTimestamp.Items.Dispose();
            m_levelByTimestamp = null;
        }

        protected override void DoImport(IHe7NativeObjectModel model)
        {
            var workspace = new He7TimeSeriesWorkspace();

            workspace.Initialize(Structure);

            m_levelByHours = workspace[TimeSeriesTypes.OutletLevelHours];
            m_levelByTimestamp = workspace[TimeSeriesTypes.OutletLevelTimestamp];

            m_levelByHours.LoadData();
            m_levelByTimestamp.LoadData();

            // The target spatial reference makes coordinates derived from pipes match the outlet
            // feature class.
            m_missingCoordinatesLocator = new He7MissingNodeCoordinatesLocator
                                          {
                                              TargetSpatialReference = ElementToImportInto.ESRISpatialReference
                                          };
            m_missingCoordinatesLocator.Initialize();

            base.DoImport(model);

            // Series created or refilled by Assign are written only here, after all outlets have
            // been processed.
            m_levelByHours.SaveData();
            m_levelByTimestamp.SaveData();

            m_levelByHours.Items.Dispose();
            m_levelByTimestamp.Items.Dispose();

            m_levelByHours = null;
            m_levelByTimestamp = null;
        }

        protected override IHe7NativeSectionImporter CreateParentImporter()
        {
            return new He7ParentManholesImporter<AuslassDO>(Structure);
        }

        protected override void CacheParentNetworkSubdomain()
        {
            m_geodatabaseCache.CacheAllManholeNetworkSubdomain();
        }

        protected override void Assign(AuslassDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            base.Assign(entity, row);

            ElementToImportInto.SetRowValue(row, "OutletID", entity.Name);
            OutletType outletType = HeNative.He7NativeDomainsConverter.GetHeOutletType(entity.Typ);
            ElementToImportInto.SetRowValue(row, "Type", (short)outletType);
            ElementToImportInto.SetRowValue(row, "OneWay", entity.Rueckschlagklappe);
            ElementToImportInto.SetRowValue(row, "WaterLevel", entity.KonstanterWasserspiegel);
            ElementToImportInto.SetRowValue(row, "MeasurementDataId", entity.Messdaten);

            // Only a missing X triggers derivation, and the locator then supplies both X and Y. Y
            // is not checked on its own.
            if (entity.XKoordinate is null)
            {
                m_missingCoordinatesLocator.DeriveViaPipe(entity);
                AssignToPoint(row, m_missingCoordinatesLocator.MissingX, m_missingCoordinatesLocator.MissingY);
            }
            else
                AssignToPoint(row, entity.XKoordinate, entity.YKoordinate);

            // The converted type, not the raw entity type, chooses which dataset receives the
            // table.
            AssignTimeSeries(entity, outletType);
        }

        protected override bool HasParentButNoStructureOfSameClass(AuslassDO entity)
        {
            // True for a name that already exists as a manhole but does not yet carry an outlet.
            return m_geodatabaseCache.IsManhole(entity.Name) && !m_geodatabaseCache.IsOutletManhole(entity.Name);
        }

        protected override string ParentElementName => "Manhole";

        protected override void EliminateConcurrentStructures(AuslassDO entity)
        {
            // A node can hold only one structure kind here, so a basin or soakaway with the
            // outlet's name is registered for deletion.
            if (m_geodatabaseCache.IsBasinManhole(entity.Name))
                DeletingTask.RegisterForDelete("Basin", entity.Name);

            if (m_geodatabaseCache.IsSoakawayManhole(entity.Name))
                DeletingTask.RegisterForDelete("Soakaway", entity.Name);

            // An existing manhole that gains an outlet has its group assignments updated.
            if (HasParentButNoStructureOfSameClass(entity))
                UpdateGroupAssignmentsForEntity(entity);
        }

        /// <summary>
        /// Writes a table only for tide-curve outlets with a non-null Tabelle, or for time-series
        /// outlets with a non-null Zeitreihe. Any other case leaves the series stored under that
        /// name untouched.
        /// </summary>
        private void AssignTimeSeries(AuslassDO entity, OutletType outletType)
        {
            if (outletType == OutletType.TideCurve && entity.Tabelle is not null)
            {
                IFogDatabaseTableBasedSpecialItem target = m_levelByHours.Items.GetById(entity.Name);

                // The series is keyed by outlet name. An existing series is reused and its values
                // are cleared, so an import replaces the points instead of appending to them.
                if (target is null)
                {
                    target = m_levelByHours.CreateNewItem();
                    target.AssignId(entity.Name);
                    m_levelByHours.Items.Add(target);
                }
                else
                    target.TableValues.Clear();

                foreach (var keyValue in entity.Tabelle)
                {
                    var value = target.TableValues.CreateNewValue() as IHe7OutletTideTimePoint;
                    // Convert.ToInt32 turns the table key into the hour. A key of 6, for example,
                    // becomes Hour 6 with its water level.
                    value.Hour = Convert.ToInt32(keyValue.Key);
                    value.WaterLevel = keyValue.Value;
                    target.TableValues.AddValue(value);
                }
            }
            else if (outletType == OutletType.TimeSeries && entity.Zeitreihe is not null)
            {
                IFogDatabaseTableBasedSpecialItem target = m_levelByTimestamp.Items.GetById(entity.Name);

                if (target is null)
                {
                    target = m_levelByTimestamp.CreateNewItem();
                    target.AssignId(entity.Name);
                    m_levelByTimestamp.Items.Add(target);
                }
                else
                    target.TableValues.Clear();

                foreach (var keyValue in entity.Zeitreihe)
                {
                    var value = target.TableValues.CreateNewValue() as IHe7OutletFullTimePoint;
                    value.Time = keyValue.Key;
                    value.WaterLevel = keyValue.Value;
                    target.TableValues.AddValue(value);
                }
            }
        }
    }
}
