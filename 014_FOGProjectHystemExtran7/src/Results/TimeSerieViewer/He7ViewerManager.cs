using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Linq;

using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using FOG.Common;

using FOG.Project.HystemExtran7.Objects.SiteAreas;
using FOG.Project.Results;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects;
using FOG.Project.Objects.Row;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.Results.TimeSerieViewer
{
    internal class He7ViewerManager
    {

         public IFogResultNamesList ResultNames { get;
             set; }

        public string ProgramDataPath { get;
            set; }

        public IWin32Window ParentWindow { get;
            set; }

        /// <summary>
        /// The host application whose dockable window shows the viewer.
        /// </summary>
        public IApplication Application { get; set; }

        /// <summary>
        /// The project's structure, whose manholes and pipes the viewer's tree offers.
        /// </summary>
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// An empty result list ends the call with an info message and a close instead of opening
        /// the viewer.
        /// </summary>
        public void ShowViewer()
        {
            // ResultNames must be set before this call, or Items is read from a null reference.
            if (!ResultNames.Items.Any())
            {
                CommonUtils.ShowInfoMessage(ParentWindow, Properties.Resources.NO_RESULT_FILE_IS_LOADED);
                CloseViewer();
                return;
            }
            DoShowViewer();
        }

        /// <summary>
        /// Shows the result database of the current result (of the first one while none is
        /// current) in the viewer's dockable window, its first result type active.
        /// </summary>
        private void DoShowViewer()
        {
            IDockableWindow dockableWindow = ViewerDockableWindow;
            var window = (He7ViewerManagerWindow)dockableWindow.UserData;
            IFogResultName result = ResultNames.Current ?? ResultNames.Items.First();
            string database = result.ResultFile;
            var nativeResultManager = new He7NativeResultManager(database) { ParentWindow = window };
            FillTree(window.TreeView.TreeViewControl, database);
            nativeResultManager.CurvesRequested += (sender, resultType) => ShowCurves(window.TreeView.TreeViewControl, result);
            string firstResultType = nativeResultManager.GetResultTypes().FirstOrDefault();
            if (firstResultType != null)
            {
                nativeResultManager.SetActiveResultType(firstResultType, true);
            }
            window.NativeResultManager = nativeResultManager;
            window.SetActiveDatabaseInGui(database);
            dockableWindow.Show(true);
        }

        /// <summary>
        /// The viewer's tree: the result database with the project's manholes and pipes below it,
        /// each with a check box that chooses it for the curves.
        /// </summary>
        private void FillTree(TreeView tree, string database)
        {
            tree.BeginUpdate();
            tree.Nodes.Clear();
            tree.CheckBoxes = true;
            TreeNode databaseNode = tree.Nodes.Add(Path.GetFileName(database));
            foreach (string elementName in new[] { "Manhole", "Pipe" })
            {
                IFogElement element = Structure[elementName];
                TreeNode elementNode = databaseNode.Nodes.Add(element.LayerName);
                elementNode.Tag = elementName;
                foreach (string id in element.GetAllIds().OrderBy(id => id))
                {
                    elementNode.Nodes.Add(id);
                }
            }
            databaseNode.Expand();
            tree.EndUpdate();
        }

        /// <summary>
        /// Shows the curves of the elements checked in the tree; elements whose curves the result
        /// database does not hold are reported after the others are shown.
        /// </summary>
        private void ShowCurves(TreeView tree, IFogResultName result)
        {
            List<TreeNode> chosen = tree.Nodes.Cast<TreeNode>()
                                        .SelectMany(databaseNode => databaseNode.Nodes.Cast<TreeNode>())
                                        .SelectMany(elementNode => elementNode.Nodes.Cast<TreeNode>())
                                        .Where(node => node.Checked).ToList();
            if (chosen.Count == 0)
            {
                throw new He7NativeResultManagerException(FOG.Common.Properties.Resources.ERROR_TIME_SERIES_SELECT_ITEM);
            }

            var workflow = new He7ElementResultViewingWorkflow(Structure);
            var withoutCurves = new List<string>();
            foreach (TreeNode node in chosen)
            {
                try
                {
                    workflow.ShowResultsForElement(result, (string)node.Parent.Tag, node.Text);
                }
                catch (InvalidOperationException)
                {
                    withoutCurves.Add(node.Text);
                }
            }
            if (withoutCurves.Count > 0)
            {
                throw new He7NativeResultManagerException(Properties.Resources.NO_DATA_TO_SHOW_CURVE + ": " + string.Join(", ", withoutCurves));
            }
        }

        public void CloseViewer()
        {
            ViewerDockableWindow?.Show(false);
        }

        /// <summary>
        /// The host's dockable window of the viewer; null where the host has none.
        /// </summary>
        private IDockableWindow ViewerDockableWindow
        {
            get
            {
                var uid = new UIDClass { Value = typeof(He7ViewerManagerWindow).GUID.ToString("B") };
                return ((IDockableWindowManager)Application)?.GetDockableWindow(uid);
            }
        }


    }
}
