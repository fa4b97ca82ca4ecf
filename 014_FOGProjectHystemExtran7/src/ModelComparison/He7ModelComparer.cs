using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.ModelComparison
{
    /// <summary>
    /// Compares the manholes and pipes of the project with those of another model's geodatabase
    /// and keeps the result in the comparison database of the project's settings: for each element
    /// the feature classes of the new, omitted and changed objects, and the table "Aenderungen"
    /// with one row per changed attribute. The result can be loaded as a group layer, counted,
    /// selected by attribute and applied to the project.
    /// </summary>
    public class He7ModelComparer
    {
        private const string CHANGES_TABLE_NAME = "Aenderungen";

        private static readonly string[] s_postfixes =
        {
            ElementToExternalTableComparer.POSTFIX_NEW,
            ElementToExternalTableComparer.POSTFIX_OMITTED,
            ElementToExternalTableComparer.POSTFIX_CHANGED
        };

        /// <summary>
        /// Internal names of the elements compared; manholes come first, so new manholes are in
        /// place before the pipes that join them.
        /// </summary>
        private static readonly string[] s_elementsToCompare = { "Manhole", "Pipe" };

        private readonly IFogStructure m_structure;
        private readonly ApplicationContext m_appContext;

        public He7ModelComparer(IFogStructure structure)
        {
            m_structure = structure;
            m_appContext = new ApplicationContext(m_structure.Application);
        }

        private string ComparisonDatabasePath =>
            ((IHe7SettingsManager)m_structure.Project.SettingsManager).ModelComparisonSettings.ComparisonDatabasePath;

        /// <summary>
        /// Asks for the geodatabase of the other model, compares, writes the result into the
        /// comparison database (created where missing; an earlier result in it is replaced), then
        /// loads the result layers and shows the counts.
        /// </summary>
        public void Compare()
        {
            string path = ComparisonDatabasePath;
            if (string.IsNullOrEmpty(path))
            {
                throw new FogValidationException("Pfad zu Vergleichsdatenbank ist nicht gesetzt");
            }
            IWorkspace externalWorkspace = ChooseExternalWorkspace();
            if (externalWorkspace == null)
            {
                throw new OperationAbortedException();
            }

            var comparer = new ElementToExternalTableComparer(m_structure);
            using (var progressBar = new ArcMapProgressDialogProgressBar(m_appContext.Application.hWnd))
            {
                var externalTables = new Dictionary<string, ITable>();
                var messages = new List<string>();
                foreach (IFogElement element in ElementsToCompare)
                {
                    if (!GdbUtils.DatasetExists(externalWorkspace, element.DBName))
                    {
                        throw new FogValidationException(Resources.ERROR_COULD_NOT_OPEN_TABLE_IN_GEODATABASE_TEMPLATE,
                            element.DBName, externalWorkspace.PathName);
                    }
                    ITable externalTable = GdbUtils.OpenDatasetFromWorkspaceAsTable(externalWorkspace, element.DBName);
                    externalTables[element.InternalName] = externalTable;
                    progressBar.Initialize(element.DisplayName, element.ESRITable.RowCount(null) + externalTable.RowCount(null));
                    messages.AddRange(comparer.ValidateIds(element, externalTable, progressBar));
                }
                // Names that are missing or not unique make the objects of both models ambiguous.
                if (messages.Any())
                {
                    throw new FogValidationException(string.Join(Environment.NewLine, messages));
                }

                IWorkspace resultWorkspace = PrepareResultWorkspace(path);
                var changes = new List<AttributeChange>();
                foreach (IFogElement element in ElementsToCompare)
                {
                    ITable externalTable = externalTables[element.InternalName];
                    progressBar.Initialize(element.DisplayName, element.ESRITable.RowCount(null) + externalTable.RowCount(null));
                    changes.AddRange(comparer.Compare(element, externalTable, resultWorkspace, null, progressBar));
                }
                WriteChanges(resultWorkspace, changes);
            }

            LoadLayers();
            ShowStatistics();
        }

        /// <summary>
        /// Adds a group layer of the non-empty result feature classes to the map, in place of the
        /// comparison group layers already there.
        /// </summary>
        public void LoadLayers()
        {
            IWorkspace resultWorkspace = OpenResultWorkspace();
            IMap map = m_appContext.FocusMap;
            foreach (ICompositeLayer oldGroupLayer in FindGroupLayers(ComparisonDatabasePath, map))
            {
                map.DeleteLayer((ILayer)oldGroupLayer);
            }

            IGroupLayer groupLayer = CartoUtils.CreateGroupLayer(Resources.MODEL_COMPARISON, true, true);
            bool anyLayer = false;
            foreach (IFogElement element in ElementsToCompare)
            {
                foreach (string postfix in s_postfixes)
                {
                    string name = element.DBName + postfix;
                    if (!GdbUtils.DatasetExists(resultWorkspace, name))
                    {
                        continue;
                    }
                    IFeatureClass featureClass = GdbUtils.OpenFeatureClassFromWorkspace(resultWorkspace, name);
                    if (featureClass.FeatureCount(null) == 0)
                    {
                        continue;
                    }
                    groupLayer.Add(CartoUtils.CreateFeatureLayer(element.DisplayName + postfix, featureClass));
                    anyLayer = true;
                }
            }
            if (!anyLayer)
            {
                m_appContext.ShowInfoMessage(Resources.NO_LAYERS_LOADED_BECAUSE_NO_CHANGES);
                return;
            }
            map.AddLayer(groupLayer);
            m_appContext.ActiveView.Refresh();
        }

        /// <summary>
        /// Shows the numbers of new, omitted and changed objects and of changed attributes.
        /// </summary>
        public void ShowStatistics()
        {
            IWorkspace resultWorkspace = OpenResultWorkspace();
            string[] elementNames = ElementsToCompare.Select(element => element.InternalName).ToArray();
            using (var form = new FrmShowModelComparisonStatistics(resultWorkspace, m_structure, elementNames))
            {
                form.ShowDialog(m_appContext.ApplicationWnd);
            }
        }

        /// <summary>
        /// Selects, in the loaded comparison layers, the changed objects of one changed attribute.
        /// </summary>
        public void CreateSelectionByAttribute()
        {
            IWorkspace resultWorkspace = OpenResultWorkspace();
            ICompositeLayer groupLayer = FindGroupLayers(ComparisonDatabasePath, m_appContext.FocusMap).FirstOrDefault();
            if (groupLayer == null)
            {
                throw new FogValidationException(Resources.NO_SUITABLE_COMPARISON_GROUP_LAYER_FOUND);
            }
            string[] elementNames = ElementsToCompare.Select(element => element.InternalName).ToArray();
            using (var form = new FrmSelectByChangedAttribute(m_structure, resultWorkspace, groupLayer, elementNames))
            {
                form.ShowDialog(m_appContext.ApplicationWnd);
            }
        }

        /// <summary>
        /// Applies the objects selected in the comparison layers to the project, in one edit
        /// operation: new objects are added, changed attributes taken over and omitted objects
        /// deleted. Where the layers are not all loaded, the user decides whether to go on.
        /// </summary>
        public void ApplyDifferences()
        {
            IWorkspace resultWorkspace = OpenResultWorkspace();
            ICompositeLayer groupLayer = FindGroupLayers(ComparisonDatabasePath, m_appContext.FocusMap).FirstOrDefault();
            if (!AreAllResultLayersLoaded(resultWorkspace, groupLayer) &&
                CommonUtils.ShowYesNoQuestion(m_appContext.ApplicationWnd, Resources.COMPARISON_LAYERS_NOT_LOADED_APPLY_NEVERTHELESS_QUESTION) != DialogResult.Yes)
            {
                throw new OperationAbortedException();
            }

            var comparer = new ElementToExternalTableComparer(m_structure);
            var messages = new List<string>();
            var editingOperation = FogWorkspaceEditingOperation.Create(m_structure.Workspace);
            editingOperation.StartEditing();
            try
            {
                using (var progressBar = new ArcMapProgressDialogProgressBar(m_appContext.Application.hWnd))
                {
                    foreach (IFogElement element in ElementsToCompare)
                    {
                        progressBar.Initialize(element.DisplayName, 2 * element.ESRITable.RowCount(null) + 1);
                        comparer.AddNew(element, resultWorkspace, groupLayer, progressBar);
                        messages.AddRange(comparer.UpdateAttributes(element, resultWorkspace, groupLayer, progressBar));
                    }
                    // Pipes go before the manholes they join.
                    foreach (IFogElement element in ElementsToCompare.Reverse())
                    {
                        progressBar.Initialize(element.DisplayName, 2 * element.ESRITable.RowCount(null) + 1);
                        comparer.DeleteOmitted(element, resultWorkspace, groupLayer, progressBar);
                    }
                }
                editingOperation.StopEditing(Resources.APPLY_DIFFERENCES);
            }
            catch (Exception)
            {
                editingOperation.AbortEditing();
                throw;
            }
            m_appContext.ActiveView.Refresh();
            if (messages.Any())
            {
                m_appContext.ShowInfoMessage(string.Join(Environment.NewLine, messages));
            }
        }

        /// <summary>
        /// The group layers of the map that show feature classes of the comparison database at the
        /// path.
        /// </summary>
        public static List<ICompositeLayer> FindGroupLayers(string comparisonDatabasePath, IMap map)
        {
            var result = new List<ICompositeLayer>();
            if (string.IsNullOrEmpty(comparisonDatabasePath) || map == null)
            {
                return result;
            }
            foreach (ILayer layer in map.GetLayers(ArcMapLayerType.GroupLayer))
            {
                var groupLayer = layer as ICompositeLayer;
                if (groupLayer == null)
                {
                    continue;
                }
                for (int i = 0; i < groupLayer.Count; i++)
                {
                    if (groupLayer.Layer[i] is IFeatureLayer featureLayer &&
                        FeatureLayerFinder.IsInWorkspace(featureLayer.FeatureClass, comparisonDatabasePath))
                    {
                        result.Add(groupLayer);
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The text cut to at most the given number of characters.
        /// </summary>
        public static string TruncateLongString(string text, int maxLength)
        {
            if (string.IsNullOrEmpty(text) || text.Length <= maxLength)
            {
                return text;
            }
            return text.Substring(0, maxLength);
        }

        private IEnumerable<IFogElement> ElementsToCompare => s_elementsToCompare.Select(name => m_structure[name]);

        private IWorkspace ChooseExternalWorkspace()
        {
            using (var dialog = new FolderBrowserDialog { Description = Resources.CAPTION_CHOOSE_DATABASE, ShowNewFolderButton = false })
            {
                if (dialog.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
                {
                    return null;
                }
                if (!Directory.Exists(dialog.SelectedPath))
                {
                    throw new FogValidationException(Resources.DATABASE_DOES_NOT_EXIST, dialog.SelectedPath);
                }
                return GdbUtils.OpenWorkspaceFromFile(dialog.SelectedPath, WorkspaceType.FileGeodatabase);
            }
        }

        private IWorkspace OpenResultWorkspace()
        {
            string path = ComparisonDatabasePath;
            if (string.IsNullOrEmpty(path))
            {
                throw new FogValidationException("Pfad zu Vergleichsdatenbank ist nicht gesetzt");
            }
            if (!Directory.Exists(path))
            {
                throw new FogValidationException(Resources.DATABASE_DOES_NOT_EXIST, path);
            }
            return GdbUtils.OpenWorkspaceFromFile(path, WorkspaceType.FileGeodatabase);
        }

        /// <summary>
        /// The comparison database at the path, created where missing; the result classes and the
        /// changes table of an earlier comparison are removed from it.
        /// </summary>
        private IWorkspace PrepareResultWorkspace(string path)
        {
            if (!Directory.Exists(path))
            {
                return GdbUtils.CreateWorkspace(path, WorkspaceType.FileGeodatabase);
            }
            IWorkspace workspace = GdbUtils.OpenWorkspaceFromFile(path, WorkspaceType.FileGeodatabase);
            var names = ElementsToCompare.SelectMany(element => s_postfixes.Select(postfix => element.DBName + postfix)).ToList();
            foreach (string name in names)
            {
                if (GdbUtils.DatasetExists(workspace, name))
                {
                    GdbUtils.OpenFeatureClassFromWorkspace(workspace, name).DeleteFeatureClass();
                }
            }
            if (GdbUtils.DatasetExists(workspace, CHANGES_TABLE_NAME))
            {
                GdbUtils.DeleteTable(GdbUtils.OpenTableFromWorkspace(workspace, CHANGES_TABLE_NAME));
            }
            return workspace;
        }

        /// <summary>
        /// Writes the changes into the table "Aenderungen": Tabellenname, Name, Attribut,
        /// Wert_aktuell and Wert_extern.
        /// </summary>
        private static void WriteChanges(IWorkspace resultWorkspace, IEnumerable<AttributeChange> changes)
        {
            var fields = new List<IField>
            {
                GdbUtils.CreateField("OBJECTID", "OBJECTID", esriFieldType.esriFieldTypeOID, 4, null, false),
                GdbUtils.CreateField("Tabellenname", null, esriFieldType.esriFieldTypeString, 255),
                GdbUtils.CreateField("Name", null, esriFieldType.esriFieldTypeString, 255),
                GdbUtils.CreateField("Attribut", null, esriFieldType.esriFieldTypeString, 255),
                GdbUtils.CreateField("Wert_aktuell", null, esriFieldType.esriFieldTypeString, 255),
                GdbUtils.CreateField("Wert_extern", null, esriFieldType.esriFieldTypeString, 255)
            };
            ITable table = GdbUtils.CreateTable(resultWorkspace, CHANGES_TABLE_NAME, fields);
            int tableNameIndex = table.FindField("Tabellenname");
            int nameIndex = table.FindField("Name");
            int attributeIndex = table.FindField("Attribut");
            int currentValueIndex = table.FindField("Wert_aktuell");
            int externalValueIndex = table.FindField("Wert_extern");
            IRowBuffer rowBuffer = GdbUtils.CreateRowBuffer(table);
            using (FOGCursor cursor = FOGCursor.MakeInsertCursor(table))
            {
                foreach (AttributeChange change in changes)
                {
                    rowBuffer.Value[tableNameIndex] = change.TableName;
                    rowBuffer.Value[nameIndex] = change.RowId;
                    rowBuffer.Value[attributeIndex] = change.AttributeName;
                    rowBuffer.Value[currentValueIndex] = change.CurrentValue;
                    rowBuffer.Value[externalValueIndex] = change.ExternalValue;
                    cursor.InsertRow(rowBuffer);
                }
            }
        }

        /// <summary>
        /// True when the group layer shows every non-empty result class of the database.
        /// </summary>
        private bool AreAllResultLayersLoaded(IWorkspace resultWorkspace, ICompositeLayer groupLayer)
        {
            if (groupLayer == null)
            {
                return false;
            }
            foreach (IFogElement element in ElementsToCompare)
            {
                foreach (string postfix in s_postfixes)
                {
                    string name = element.DBName + postfix;
                    if (!GdbUtils.DatasetExists(resultWorkspace, name))
                    {
                        continue;
                    }
                    IFeatureClass featureClass = GdbUtils.OpenFeatureClassFromWorkspace(resultWorkspace, name);
                    if (featureClass.FeatureCount(null) > 0 && FeatureLayerFinder.FindLayerForFeatureClass(groupLayer, featureClass) == null)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
