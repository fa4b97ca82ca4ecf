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
            string database = (ResultNames.Current ?? ResultNames.Items.First()).ResultFile;
            var nativeResultManager = new He7NativeResultManager(database) { ParentWindow = window };
            string firstResultType = nativeResultManager.GetResultTypes().FirstOrDefault();
            if (firstResultType != null)
            {
                nativeResultManager.SetActiveResultType(firstResultType, true);
            }
            window.NativeResultManager = nativeResultManager;
            window.SetActiveDatabaseInGui(database);
            dockableWindow.Show(true);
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
