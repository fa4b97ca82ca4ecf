/*
 * Exports the HE7 application to MEF under the contract name Evdania App as an IFogApplication,
 * with version 7.0.0. Its About dialog is shown modally over the application window and disposed
 * afterwards, and update checks are run against the ArcMap version.
 */
using System.ComponentModel.Composition;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ApplicationManagement;
using FOG.Project.HystemExtran7.ApplicationManagement;

namespace FOG.Project.HystemExtran7
{
    [Export("Evdania App", typeof(IFogApplication))]
    public class FogHe7Application : FogApplication
    {
        public FogHe7Application()
        {
            ApplicationVersion = new System.Version(7, 0, 0);
        }

        public override void ShowAbout(IBelnoTra extension)
        {
            using (He7AboutDialog t_AboutDialog = new He7AboutDialog(extension))
                t_AboutDialog.ShowDialog(ApplicationContext.Current.ApplicationWnd);
        }
        public override void CheckForApplicationUpdates()
        {
            var updateChecker = new He7UpdateChecker(ArcMapVersion);
            updateChecker.CheckForUpdates();
        }
    }
}
