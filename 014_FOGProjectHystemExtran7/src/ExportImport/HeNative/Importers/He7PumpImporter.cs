/*
 * Imports pump entities into the "Pump" element and keeps two tabular datasets in step with them:
 * one holds on/off curves and one holds reference-line curves. ClearTable runs the base clearing
 * and then empties both datasets. DoImport loads both datasets into the two fields, runs the base
 * import, which calls Assign for each pump row, and then saves and disposes the datasets. Assign
 * writes the scalar columns, and the converted pump type decides which dataset receives the pump's
 * Tabelle. AssignTabularData uses the two fields, so it only works while DoImport has them loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using JetBrains.Annotations;
using FOG.Project.HystemExtran7.SpecificObjects.TabularData;
using FOG.Project.SpecificObjects;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    [InfoSource]
    internal sealed class He7PumpImporter : He7PipeStructureImporter<PumpeDO>
    {
        /// <summary>
        /// Reference-line dataset; it holds a loaded value only inside ClearTable or DoImport and
        /// is set back to null when either finishes.
        /// </summary>
        [NotNull]
        private IHe7TabularDataDataset m_refLineTabularData;
        
        /// <summary>
        /// On/off dataset, with the same lifetime as the reference-line field.
        /// </summary>
        [NotNull]
        private IHe7TabularDataDataset m_onOffTabularData;

        public He7PumpImporter([NotNull] IFogStructure structure)
            : base(structure)
        {
            ElementToImportInto = Structure["Pump"];
        }

        protected override void ClearTable([NotNull] IHe7NativeObjectModel model)
        {
            // The base clearing runs first; then each dataset is loaded, emptied and saved, so no
            // curve from an earlier import is left behind.
            base.ClearTable(model);
            var workspace = new He7TabularDataWorkspace();
            workspace.Initialize(Structure);

            // Reference line table
            {
                m_refLineTabularData = workspace[TabularDataTypes.PumpingCurveRefLine];

                m_refLineTabularData.LoadData();
                // When the dataset is already empty, the delete and the save are skipped.
                if (m_refLineTabularData.Items.Any())
                {
                    // IDs are collected into a separate list before DeleteItems is called, so
                    // Items is not changed while it is being enumerated.
                    var ids = new List<string>();
                    foreach (var item in m_refLineTabularData.Items)
                    {
                        ids.Add(item.ID);
                    }
                    m_refLineTabularData.DeleteItems(ids);
                    m_refLineTabularData.SaveData();
                }

                // Items is disposed and the field is cleared whether or not anything was deleted.
                m_refLineTabularData.Items.Dispose();
                m_refLineTabularData = null;
            }


            // OnOff table
            {
                m_onOffTabularData = workspace[TabularDataTypes.PumpingCurveOnOff];

                m_onOffTabularData.LoadData();
                if (m_onOffTabularData.Items.Any())
                {
                    var ids = new List<string>();
                    foreach (var item in m_onOffTabularData.Items)
                    {
                        ids.Add(item.ID);
                    }
                    m_onOffTabularData.DeleteItems(ids);
                    m_onOffTabularData.SaveData();
                }

                m_onOffTabularData.Items.Dispose();
                m_onOffTabularData = null;
            }
        }

        protected override void DoImport([NotNull] IHe7NativeObjectModel model)
        {
            // Reference line table
            {
                // Both datasets must be loaded before base.DoImport, because Assign looks up and
                // adds items in them for each row.
                var workspace = new He7TabularDataWorkspace();
                workspace.Initialize(Structure);

                m_refLineTabularData = workspace[TabularDataTypes.PumpingCurveRefLine];

                m_onOffTabularData = workspace[TabularDataTypes.PumpingCurveOnOff];

                m_refLineTabularData.LoadData();
                m_onOffTabularData.LoadData();
            }

            base.DoImport(model);

            // Saving happens once, after every row is assigned, so all curves collected during the
            // import are written together.
            m_refLineTabularData.SaveData();
            m_onOffTabularData.SaveData();
            m_refLineTabularData.Items.Dispose();
            m_onOffTabularData.Items.Dispose();
            m_refLineTabularData = null;
            m_onOffTabularData = null;
        }

        protected override void Assign(PumpeDO entity,
            IRowBuffer row)
        {
            base.Assign(entity, row);

            ElementToImportInto.SetRowValue(row, "PumpID", entity.Name);

            // The converted type is stored as a short and is also passed on, where it picks the
            // curve dataset.
            var pumpType = He7NativeDomainsConverter.GetHePumpType(entity.Typ);
            ElementToImportInto.SetRowValue(row, "Type", (short)pumpType);
            ElementToImportInto.SetRowValue(row, "ControlManholeID", entity.Steuerschacht);
            ElementToImportInto.SetRowValue(row, "StartLevel", entity.Einschalthoehe);
            ElementToImportInto.SetRowValue(row, "StopLevel", entity.Ausschalthoehe);
            ElementToImportInto.SetRowValue(row, "InitialStatusOn", entity.Anfangsstatus);

            AssignTabularData(entity, pumpType);
        }

        /// <summary>
        /// Finds or creates the item keyed by the pump's Name and refills its points. A pump with
        /// no Tabelle gets no curve, and so does any type other than the four handled below.
        /// </summary>
        private void AssignTabularData(
            [NotNull] PumpeDO entity, 
            PumpType pumpType)
        {
            if (entity.Tabelle == null)
                return;

            if (pumpType == PumpType.Offline || pumpType == PumpType.Online)
            {
                // An existing item with this Name has its values cleared, so a re-imported pump
                // replaces its old curve instead of adding to it.
                IFogDatabaseTableBasedSpecialItem item = m_onOffTabularData.Items.GetById(entity.Name);
                if (item == null)
                {
                    item = m_onOffTabularData.CreateNewItem();
                    item.AssignId(entity.Name);

                    m_onOffTabularData.Items.Add(item);
                }
                else
                {
                    item.TableValues.Clear();
                }

                // Tabelle and TabelleRunter are read side by side. Each Tabelle pair gives
                // MinLevel (key) and Output (value), and the TabelleRunter key at the same
                // position gives MaxLevel. A null TabelleRunter becomes an empty enumerator.
                // Example: Tabelle {(1.0,5),(2.0,8)} with a TabelleRunter holding one entry keyed
                // 0.5 gives the points (Min 1.0, Out 5, Max 0.5) and (Min 2.0, Out 8, MaxLevel not
                // set). Any extra TabelleRunter entries are ignored.
                using (var upIterator = entity.Tabelle.GetEnumerator())
                using (var downIterator = entity.TabelleRunter?.GetEnumerator() ?? Enumerable.Empty<Evdania.Basestructures.EvdaniaKeyValuePair<double, double>>().GetEnumerator())
                {
                    while (upIterator.MoveNext())
                    {
                        var tabularPoint = item.TableValues.CreateNewValue() as IHe7PumpOutputOnOffTabularPoint;
                        tabularPoint.Output = upIterator.Current.Value;
                        tabularPoint.MinLevel = upIterator.Current.Key;

                        if (downIterator.MoveNext())
                        {
                            tabularPoint.MaxLevel = downIterator.Current.Key;
                        }
                        item.TableValues.AddValue(tabularPoint);
                    }
                }
            }
            else if ( pumpType == PumpType.OnlineWaterlevelDifference ||
                      pumpType == PumpType.OnlineWithReferenceLine)
            {
                IFogDatabaseTableBasedSpecialItem item = m_refLineTabularData.Items.GetById(entity.Name);
                if (item == null)
                {
                    item = m_refLineTabularData.CreateNewItem();
                    item.AssignId(entity.Name);

                    m_refLineTabularData.Items.Add(item);
                }
                else
                {
                    item.TableValues.Clear();
                }
                // Each Tabelle pair becomes one point, with the key as Level and the value as
                // Output, kept in enumeration order.
                foreach (var tabularPoint in entity.Tabelle)
                {
                    var heTabularPoint = item.TableValues.CreateNewValue() as IHe7PumpOutputRefLineTabularPoint;
                    heTabularPoint.Level = tabularPoint.Key;
                    heTabularPoint.Output = tabularPoint.Value;
                    item.TableValues.AddValue(heTabularPoint);
                }
            }
        }
    }
}
