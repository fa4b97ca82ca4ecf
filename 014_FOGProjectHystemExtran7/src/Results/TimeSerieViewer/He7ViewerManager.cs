using System.Windows.Forms;
using System.Linq;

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

        private void DoShowViewer()
        {
        }

        public void CloseViewer()
        {
           
        }


    }
}
