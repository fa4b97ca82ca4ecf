/*
 * Reads every manhole and pipe from the current structure and turns each one into a selectable
 * network item, manholes first and then pipes. Manholes become nodes and pipes become non-nodes,
 * and each item carries its id, remark and planning state. It also lists the coded values of the
 * manhole PlanningState field's domain as code-name pairs.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Project.HystemExtran7.Settings.InflowLimitation;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
    internal sealed class He7NetworkSelectionDataSource : IHe7NetworkSelectionDataSource
    {
        public He7NetworkSelectionDataSource(FOG.Interfaces.IFogStructure structure)
        {
            CurrentStructure = structure;
        }

        private FOG.Interfaces.IFogStructure CurrentStructure { get; set; }

        #region IHe7NetworkSelectionDataSource Members

        /// <summary>
        /// Returns a new list on each call. Nodes come before pipes, and within each group rows
        /// keep cursor order.
        /// </summary>
        public IList<IHe7NetworkItemForSelection> CollectNetworkItems()
        {
            var result = new List<IHe7NetworkItemForSelection>();
            CollectManholes(result);
            CollectPipes(result);
            return result;
        }

        public IList<KeyValuePair<short, string>> GetPlanningStatusDomainValues()
        {
            // The cast throws if that field's domain is not a coded value domain.
            ICodedValueDomain planningStatusDomain =
                (ICodedValueDomain)CurrentStructure["Manhole"].Fields.FindESRIField("PlanningState").Domain;
            var result = new List<KeyValuePair<short, string>>();
            // Each code is converted to short; for example, a stored code 2 gives the pair (2, its
            // name).
            for (int i = 0; i < planningStatusDomain.CodeCount; i++)
            {
                result.Add(new KeyValuePair<short, string>(
                    Convert.ToInt16(planningStatusDomain.get_Value(i)),
                    planningStatusDomain.get_Name(i)));
            }
            return result;
        }

        #endregion

        private void CollectManholes(IList<IHe7NetworkItemForSelection> listToAddTo)
        {
            FOG.Interfaces.IFogElement manholeElement = CurrentStructure["Manhole"];
            // Fetches only the id, remark and planning fields with an empty where clause, so every
            // manhole row is read.
            IQueryFilter queryFilter = FOG.Common.GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(manholeElement, true, false,
                    "ManholeID", "Remark", "PlanningState"), string.Empty);
            // The using block releases the cursor even if building an item throws.
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(manholeElement.ESRIFeatureClass, queryFilter, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    IHe7NetworkItemForSelection item = CreateNodeSelectableItem(row, manholeElement);
                    listToAddTo.Add(item);
                }
            }
        }

        private IHe7NetworkItemForSelection CreateNodeSelectableItem(IRow row, FOG.Interfaces.IFogElement manholeElement)
        {
            var manholeId = manholeElement.GetRowValue<string>(row, "ManholeID");
            var comments = manholeElement.GetRowValue<string>(row, "Remark");
            // A null planning state falls back to the enum value 0.
            var planning = manholeElement.GetNullableRowValue<PlanningState>(row, "PlanningState") ?? 0;
            return new He7NetworkItemForSelection(manholeId)
            {
                Comments = comments, IsNode = true, Planning = planning
            };
        }

        /// <summary>
        /// Follows the same pattern as the manholes, but reads PipeID and marks each item as a
        /// non-node.
        /// </summary>
        private void CollectPipes(IList<IHe7NetworkItemForSelection> listToAddTo)
        {
            FOG.Interfaces.IFogElement pipeElement = CurrentStructure["Pipe"];
            IQueryFilter queryFilter = FOG.Common.GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(pipeElement, true, false, "PipeID", "Remark", "PlanningState"),
                string.Empty);
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(pipeElement.ESRIFeatureClass, queryFilter, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    IHe7NetworkItemForSelection item = CreatePipeSelectableItem(row, pipeElement);
                    listToAddTo.Add(item);
                }
            }
        }

        private IHe7NetworkItemForSelection CreatePipeSelectableItem(IRow row, FOG.Interfaces.IFogElement pipeElement)
        {
            var pipeId = pipeElement.GetRowValue<string>(row, "PipeID");
            var comments = pipeElement.GetRowValue<string>(row, "Remark");
            var planning = pipeElement.GetNullableRowValue<PlanningState>(row, "PlanningState") ?? 0;
            return new He7NetworkItemForSelection(pipeId)
            {
                Comments = comments, IsNode = false, Planning = planning
            };
        }
    }
}
