/*
 * Project update step that fills a table's id field with each row's OID as text. It first checks
 * whether any row already has a non-null id and, if so, treats the table as updated and does
 * nothing. Otherwise it updates every row with a null id. Running it twice therefore changes
 * nothing the second time.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Project.ProjectManagement.Update;
using FOG.Project.ProjectManagement.Update.Subtasks;
using System.Linq;
using IRow = ESRI.ArcGIS.Geodatabase.IRow;

namespace FOG.Project.HystemExtran7.Project.Updater
{
    internal class CopyIdFieldFromOidTask : ProjectUpdateSubTask
    {
        public string DatasetName
        {
            get;
            set;
        }

        public string IdFieldName
        {
            get;
            set;
        }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            IDataset dataset;
            // A missing dataset stops the update with a validation error naming DatasetName.
            if(!CollectExistingDatasetNames(workspaceName.Workspace).TryGetValue(DatasetName , out dataset))
            {
                throw new FOG.Common.Controls.FogValidationException(string.Format(FOG.Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE , DatasetName));
            }

            var table = (ITable)dataset;

            var whereClause = FogQueryConstructor.FieldIsNotNull(IdFieldName);
            var outFields = FogQueryConstructor.MakeFieldsList(IdFieldName , table.OIDFieldName);

            var query = GdbUtils.CreateQueryFilter(outFields , whereClause);

            using(var cursor = FOGCursor.MakeSearchCursor(table , query))
            {
                // One row with an id is enough to skip the whole table. Rows that are still null
                // are then left as they are.
                if(cursor.Rows.Any())
                {
                    return; //any features with defined value means, that this table has already been updated
                }
            }


            // Only null ids are overwritten, and the same field list is reused for the update
            // query.
            whereClause = FogQueryConstructor.FieldIsNull(IdFieldName);
            query = GdbUtils.CreateQueryFilter(outFields , whereClause);
            var fieldIndex = table.FindField(IdFieldName);

            using(var cursor = FOGCursor.MakeUpdateCursor(table , query))
            {
                foreach(var row in cursor.Rows)
                {
                    // For example, a row with OID 42 gets the id "42".
                    row.Value[fieldIndex] = row.OID.ToString();
                    cursor.UpdateCurrent();
                }
            }
        }

        public override string TaskName
        {
            get
            {
                return string.Format(Properties.Resources.CREATE_IDS_FROM_OID_TASK_NAME , DatasetName);
            }
        }
    }
}
