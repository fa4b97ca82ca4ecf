/*
 * Copies a 2D minimum water level from the Setting.xml file beside the workspace into every
 * Simulation2DParametersatz row. This only happens when the database version before the update was
 * exactly 47. The value comes from the first ARRAY_PROPERTY element named Simulation2D that has a
 * child, read from that child's value attribute. If no such value is found or it fails to parse,
 * the task ends without changes; a missing parameter table raises FogValidationException.
 */
namespace FOG.Project.HystemExtran7.Project.Updater
{
    using System.Globalization;
    using System.IO;
    using System.Xml;
    using Common;
    using Common.Controls;
    using Common.Properties;
    using FOG.Project.ProjectManagement.Update;
    using FOG.Project.ProjectManagement.Update.Subtasks;
    using GdbUtils = Common.GdbUtils;

    internal class He82Set2DMinimumWaterlevelFromFog81SettingsTask : ProjectUpdateSubTask
    {
        /// <inheritdoc />
        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            // only needed for databases coming from FOG 8.1, marker is 47
            if (!workspaceName.DatabaseVersionBeforeUpdate.HasValue)
            {
                return;
            }
            if (workspaceName.DatabaseVersionBeforeUpdate.Value != 47)
            {
                return;
            }
            // The file is looked up in the parent folder of the workspace path; for example, a
            // workspace at .../Project/Data.gdb leads to .../Project/Setting.xml.
            var ws = new DirectoryInfo(workspaceName.Workspace.PathName);
            var path = Path.Combine(ws.Parent.FullName, "Setting.xml");
            var doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading; a
            // missing file makes Load throw.
            doc.XmlResolver = null;
            doc.Load(path);
            var xmlRoot = doc.DocumentElement;
            var arrayProps = xmlRoot.GetElementsByTagName("ARRAY_PROPERTY");
            double? simulation2DMinimumWaterlevel = null;
            for (var indexer1 = 0; indexer1 < arrayProps.Count; indexer1++)
            {
                var item = arrayProps[indexer1];
                // The null-conditional access lets elements without a name attribute fall through
                // as non-matching instead of throwing.
                var itemNameAttribute = item.Attributes?["name"]?.Value;
                if (itemNameAttribute == "Simulation2D")
                {
                    // A matching element without a child is passed over, and the search continues
                    // with the next element.
                    var firstChild = item.FirstChild;
                    if (firstChild != null)
                    {
                        // Parsing uses the invariant culture, so a value like "0.05" reads the
                        // same on any machine locale; a failed parse stops the search and leaves
                        // the value null.
                        if (!double.TryParse(firstChild.Attributes?["value"]?.Value, NumberStyles.Float,
                                CultureInfo.InvariantCulture, out var result))
                        {
                            break;
                        }

                        simulation2DMinimumWaterlevel = result;
                        break;
                    }
                }
            }
            if (xmlRoot == null)
            {
                return;
            }
            if (!simulation2DMinimumWaterlevel.HasValue)
            {
                return;
            }
            var datasets = CollectExistingDatasetNames(workspaceName.Workspace);
            if (!datasets.TryGetValue("Simulation2DParametersatz", out var simulation2DParametersatzDataset))
            {
                throw new FogValidationException(string.Format(Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE, "Simulation2DParametersatz"));
            }
            var simulation2DParametersatzTable = (ESRI.ArcGIS.Geodatabase.ITable) simulation2DParametersatzDataset;
            var minimumWaterlevelSchemaIndex = GetExpectedFieldId(simulation2DParametersatzTable, "Mindestwasserstand");
            // A null filter updates every parameter set row, overwriting any value already stored
            // there.
            using (var cursor = FOGCursor.MakeUpdateCursor(simulation2DParametersatzTable, null))
            {
                foreach (var row in cursor.Rows)
                {
                    GdbUtils.SetRowValue(row, minimumWaterlevelSchemaIndex, simulation2DMinimumWaterlevel.Value);
                    cursor.UpdateCurrent();
                }
            }
        }

        /// <inheritdoc />
        public override string TaskName => "Set minimum waterlevel from FOG 8.1";
    }
}
