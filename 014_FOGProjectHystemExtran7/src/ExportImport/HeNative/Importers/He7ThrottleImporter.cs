/*
 * Imports throttles into the Throttle element and keeps their throttle-curve tables in a separate
 * tabular dataset. ClearTable empties the element through the base and deletes every
 * throttle-curve item. DoImport opens the dataset, lets the base run the import, then saves once.
 * Assign adds the throttle columns after the base's pipe-structure fields, and for tabular
 * throttles it writes the curve into m_tabularData, which is only set between the load and the
 * disposal inside DoImport or ClearTable.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.TabularData;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7ThrottleImporter : He7PipeStructureImporter<DrosselDO>
    {
        /// <summary>
        /// Holds the open throttle-curve dataset during ClearTable or DoImport; it is set back to
        /// null at the end of each.
        /// </summary>
        private IHe7TabularDataDataset m_tabularData;

        public He7ThrottleImporter(IFogStructure structure) : base(structure)
        {
            ElementToImportInto = Structure["Throttle"];
        }

        protected override void ClearTable(IHe7NativeObjectModel model)
        {
            base.ClearTable(model);

            var tabularData = new He7TabularDataWorkspace();
            tabularData.Initialize(Structure);

            m_tabularData = tabularData[TabularDataTypes.ThrottleCurve];

            m_tabularData.LoadData();

            // When there are no items, the delete and the save are skipped. Otherwise all item IDs
            // are gathered into a list first and then removed in one DeleteItems call, followed by
            // one SaveData.
            if (m_tabularData.Items.Any())
            {
                var list = new List<string>();
                foreach (var databaseTableBasedSpecialItem in m_tabularData.Items)
                {
                    list.Add(databaseTableBasedSpecialItem.ID);
                }
                m_tabularData.DeleteItems(list);
                m_tabularData.SaveData();
            }

            // Items are disposed whether or not anything was deleted, and the field is cleared so
            // that no later call reuses this dataset instance.
            m_tabularData.Items.Dispose();
            m_tabularData = null;
        }

        protected override void DoImport(IHe7NativeObjectModel model)
        {
            var tabularData = new He7TabularDataWorkspace();
            tabularData.Initialize(Structure);

            m_tabularData = tabularData[TabularDataTypes.ThrottleCurve];

            m_tabularData.LoadData();

            // base.DoImport runs between LoadData and SaveData, so every curve change made by
            // Assign stays in memory and is written back in a single SaveData.
            base.DoImport(model);

            m_tabularData.SaveData();

            m_tabularData.Items.Dispose();
            m_tabularData = null;
        }

        protected override void Assign(DrosselDO entity, IRowBuffer row)
        {
            base.Assign(entity, row);

            ElementToImportInto.SetRowValue(row, "ThrottleID", entity.Name);

            // The converted type is stored in the Type column and is reused below to decide
            // whether a curve table is written.
            var throttleType = He7NativeDomainsConverter.GetHeThrottleType(entity.Typ);
            ElementToImportInto.SetRowValue(row, "Type", throttleType);
            ElementToImportInto.SetRowValue(row, "BottomLine", entity.Sohlabstand);
            ElementToImportInto.SetRowValue(row, "NoReturnFlow", entity.Rueckschlagklappe);
            ElementToImportInto.SetRowValue(row, "Exponent", entity.Exponent);
            ElementToImportInto.SetRowValue(row, "Coefficient", entity.Koeffizient);
            ElementToImportInto.SetRowValue(row, "RetentionWaterLevel", entity.TypWasserstand);

            AssignTabularData(entity, throttleType);
        }

        private void AssignTabularData(DrosselDO entity, ThrottleType throttleType)
        {
            // Non-tabular throttles, and tabular ones with no table, leave the dataset untouched,
            // so an existing curve with that name keeps its values.
            if (throttleType != ThrottleType.Tabular || entity.Tabelle == null)
            {
                return;
            }

            // Curves are keyed by the throttle's Name. A new item is created when none exists;
            // otherwise its values are cleared, so the import replaces the curve instead of
            // appending to it.
            var databaseSpecialItem = m_tabularData.Items.GetById(entity.Name);

            if (databaseSpecialItem == null)
            {
                databaseSpecialItem = m_tabularData.CreateNewItem();
                databaseSpecialItem.AssignId(entity.Name);
                m_tabularData.Items.Add(databaseSpecialItem);
            }
            else
            {
                databaseSpecialItem.TableValues.Clear();
            }

            // Each table entry becomes one point, with Key as WaterLevel and Value as
            // FlowCapacity. A table {0.5: 0.1, 1.0: 0.4} yields two points, added in the order the
            // table enumerates them.
            foreach (var pair in entity.Tabelle)
            {
                var point = databaseSpecialItem.TableValues.CreateNewValue() as IHe7ThrottleFlowTabularPoint;
                point.WaterLevel = pair.Key;
                point.FlowCapacity = pair.Value;
                databaseSpecialItem.TableValues.AddValue(point);
            }
        }
    }
}
