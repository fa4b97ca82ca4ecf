/*
 * Exports pump rows into PumpeDO entities, on top of the pipe-structure exporter that sets the
 * shared fields. DoExport loads the reference-line and on/off pumping-curve tables from a new
 * tabular workspace, runs the base export, then disposes their items and clears both fields.
 * Assign and AssignTabularData can therefore only use the tables while base.DoExport is running.
 * Assign sets the control manhole, the levels and the start state, attaches the curve that fits
 * the pump type, converts the type and then has the entity check its table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.TabularData;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal sealed class He7PumpExporter : He7PipeStructureExporter<PumpeDO>
    {
        /// <summary>
        /// Both tabular fields are null outside DoExport. AssignTabularData reads them and looks up
        /// curve points by the entity name.
        /// </summary>
        private IHe7TabularDataDataset m_refLineTabularData;
        private IHe7TabularDataDataset m_onOffTabularData;

        public He7PumpExporter(IFogProject project) : base(project)
        {
            ExportedElement = Structure["Pump"];
        }

        protected override void DoExport(IHe7NativeObjectModel model)
        {
            var specialWorkspace = new He7TabularDataWorkspace();
            specialWorkspace.Initialize(Structure);

            m_refLineTabularData = specialWorkspace[TabularDataTypes.PumpingCurveRefLine];
            m_onOffTabularData = specialWorkspace[TabularDataTypes.PumpingCurveOnOff];
            m_refLineTabularData.LoadData();
            m_onOffTabularData.LoadData();

            base.DoExport(model);

            // Releases the loaded item collections once base.DoExport has returned, and nulls the
            // fields so no disposed collection stays referenced.
            m_refLineTabularData.Items.Dispose();
            m_onOffTabularData.Items.Dispose();
            m_refLineTabularData = null;
            m_onOffTabularData = null;
        }

        protected override IHe7NativeParentUpdaterForExport<PumpeDO> CreateParentUpdater(IHe7NativeObjectModel model)
        {
            return new He7ParentPipeUpdaterForExport<PumpeDO>(Structure);
        }

        protected override void Assign(PumpeDO entity, IRowBuffer row)
        {
            base.Assign(entity, row);

            PumpType pumpType = ExportedElement.GetRowValueOrDefault<PumpType>(row, "Type");
            // Offline and Ideal pumps get no control manhole; every other type takes
            // ControlManholeID from the row.
            if (pumpType == PumpType.Offline || pumpType == PumpType.Ideal)
            {
                entity.Steuerschacht = null;
            }
            else
            {
                entity.Steuerschacht = ExportedElement.GetRowValue<string>(row, "ControlManholeID");
            }

            entity.Einschalthoehe = ExportedElement.GetNullableRowValue<double>(row, "StartLevel");
            entity.Ausschalthoehe = ExportedElement.GetNullableRowValue<double>(row, "StopLevel");
            entity.Anfangsstatus = ExportedElement.GetRowValueOrDefault<bool>(row, "InitialStatusOn");

            // The table is assigned before Typ and the check below, so PruefePumpeTabelle sees the
            // curve chosen for this row's type.
            AssignTabularData(entity, pumpType);

            entity.Typ = He7NativeDomainsConverter.GetNativeHe7PumpType(pumpType);
            if (entity.Tabelle != null)
            {
                entity.PruefePumpeTabelle();
            }
        }

        private void AssignTabularData(PumpeDO entity, PumpType? pumpType)
        {
            if (pumpType == null)
            {
                return;
            }

            // Each non-null on/off point gives a (MinLevel, Output) pair for Tabelle and a
            // (MaxLevel, Output) pair for TabelleRunter, so both lists stay the same length. For
            // example, MinLevel 1.2, MaxLevel 1.5 and Output 0.03 give (1.2, 0.03) and (1.5,
            // 0.03). If no table exists for this pump name, both properties are left as they were.
            if (pumpType == PumpType.Offline || pumpType == PumpType.Online)
            {
                var tabularPoints = m_onOffTabularData.Items.GetById(entity.Name);
                if (tabularPoints != null)
                {
                    var tablePoints = new List<EvdaniaKeyValuePair<double, double>>(tabularPoints.TableValues.PointCount);
                    var tablePointsDown = new List<EvdaniaKeyValuePair<double, double>>(tabularPoints.TableValues.PointCount);
                    foreach (IHe7PumpOutputOnOffTabularPoint point in tabularPoints.TableValues)
                    {
                        if (point == null)
                        {
                            continue;
                        }
                        tablePoints.Add(new EvdaniaKeyValuePair<double, double>(point.MinLevel, point.Output));
                        tablePointsDown.Add(new EvdaniaKeyValuePair<double, double>(point.MaxLevel, point.Output));
                    }
                    entity.TabelleRunter = tablePointsDown;
                    entity.Tabelle = tablePoints;
                }
            }
            else if (pumpType == PumpType.OnlineWaterlevelDifference || pumpType == PumpType.OnlineWithReferenceLine)
            {
                // Water-level-difference and reference-line pumps get a single list of (Level,
                // Output) pairs, with null points skipped. Other types, such as Ideal, get no
                // table here.
                var tabularPoints = m_refLineTabularData.Items.GetById(entity.Name);
                if (tabularPoints != null)
                {
                    var points = tabularPoints.TableValues.Cast<IHe7PumpOutputRefLineTabularPoint>()
                        .Where(point => point != null).Select(
                            point => new EvdaniaKeyValuePair<double, double>(point.Level, point.Output));

                    entity.Tabelle = new List<EvdaniaKeyValuePair<double, double>>(points);
                }
            }
        }
    }
}
