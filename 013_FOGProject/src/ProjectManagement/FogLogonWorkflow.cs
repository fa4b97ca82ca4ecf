/*
 * Runs the logon loop. Each pass gets settings, either automatically for the last user or from the
 * logon dialog, logs on through the configuration manager, notifies the application and raises
 * TryLoadProjects. The loop repeats while a handler returns false. A cancelled dialog or a refused
 * logon ends it with true; only an exception shows an error message and returns false.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.ProjectManagement.Dialogs;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.ProjectManagement
{
    internal class FogLogonWorkflow
    {
        public IFogProjectRepository ProjectRepository { get; set; }
        public IWorkspaceLocationValidator WorkspaceLocationChecker { get; set; }
        public ApplicationContext Context { get; set; }

        /// <summary>
        /// Both derived properties go through ProjectRepository, so it must be set before Logon
        /// runs.
        /// </summary>
        private IFogConfigurationManager ConfigurationManager
        {
            get { return this.ProjectRepository.ConfigurationManager; }
        }

        private IFogApplication FogApplication
        {
            get { return this.ConfigurationManager.Extension.FogApplication; }
        }

        public delegate bool TryLoadProjectsHandler(object sender, FogLogonUserSettingsAdapter logonSessionSettings);
        public event TryLoadProjectsHandler TryLoadProjects;

        /// <summary>
        /// No subscribers counts as success and ends the loop. With several subscribers, the
        /// delegate call returns the last handler's result.
        /// </summary>
        private bool OnTryLoadProjects(FogLogonUserSettingsAdapter logonSessionSettings)
        {
            TryLoadProjectsHandler handler = this.TryLoadProjects;
            return handler == null || handler(this, logonSessionSettings);
        }

        public bool Logon(bool showWithCurrentMxd)
        {
            try
            {
                FogLogonUserSettingsAdapter logonSessionSettings;
                do
                {
                    logonSessionSettings = this.EditLogonSettings(showWithCurrentMxd);

                    // A cancelled dialog still returns true.
                    if (logonSessionSettings == null)
                    {
                        return true;
                    }

                    string userName = logonSessionSettings.UserName;

                    // A refused logon skips OnLogon and also returns true.
                    if (!this.ConfigurationManager.Logon(userName))
                    {
                        return true;
                    }

                    this.FogApplication.OnLogon();
                    
                } while (!this.OnTryLoadProjects(logonSessionSettings));
            }
            catch (Exception e)
            {
                this.Context.ShowUnknownErrorMessage(e);
                return false;
            }

            return true;
        }

        private FogLogonUserSettingsAdapter EditLogonSettings(bool showWithCurrentMxd)
        {
            // The dialog is shown only when automatic logon yields null.
            return this.TryLogonAutomatically(showWithCurrentMxd)
                   ?? this.EditLogonSettingsViaDialog(showWithCurrentMxd);
        }

        private FogLogonUserSettingsAdapter TryLogonAutomatically(bool showWithCurrentMxd)
        {
            // Written by FogLogonUserSettingsAdapter.Save after a successful logon.
            string userName = this.ConfigurationManager.GlobalProperties.Get("Last User") as string;
            if (!string.IsNullOrEmpty(userName))
            {
                // ConfigurationManager and the validator are assigned before UserName, because the
                // UserName setter runs Load, which needs them and fills IsAutomatedLogon from
                // stored settings.
                var logonSessionSettings = new FogLogonUserSettingsAdapter
                    {
                        ConfigurationManager = this.ConfigurationManager,
                        WorkspaceLocationValidator = this.WorkspaceLocationChecker,
                        IsSessionInvokedByExternalMxd = showWithCurrentMxd,
                        UserName = userName
                    };

                // The dialog is skipped only when the session came with a current mxd and the
                // stored auto-logon flag is true; otherwise these settings are dropped and the
                // dialog is shown.
                if (showWithCurrentMxd && logonSessionSettings.IsAutomatedLogon)
                {
                    logonSessionSettings.ShouldOpenProjectOnLogon = true;
                    logonSessionSettings.OpeningOnLogonWay = FogProjectOpeningOnLogonWay.Recent;
                    return logonSessionSettings;
                }
            }

            return null;
        }

        private FogLogonUserSettingsAdapter EditLogonSettingsViaDialog(bool showWithCurrentMxd)
        {
            using (var dialog = new EvdaniaLogonDialog(this.ProjectRepository, this.FogApplication, showWithCurrentMxd)
                {
                    WorkspaceLocationValidator = this.WorkspaceLocationChecker
                })
            {
                // Any result other than OK, such as Cancel, gives null.
                if (dialog.ShowDialog(this.Context.ApplicationWnd) != DialogResult.OK)
                {
                    return null;
                }

                return dialog.LogonSessionSettings;
            }
        }
    }
}
