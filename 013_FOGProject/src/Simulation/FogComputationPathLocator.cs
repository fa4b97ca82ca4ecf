/*
 * Makes sure the project's computation directory exists, asking the user to edit the project when
 * it does not. The public entry wraps the prompting logic: a cancel propagates as
 * UserCanceledException, a validation failure shows a warning and yields an empty string, and any
 * other error is reported and rethrown. The path is reread from project metadata at every check,
 * so edits made in the project editor take effect at once.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Simulation
{
    public class FogComputationPathLocator
    {
        private readonly IFogProject m_project;

        public FogComputationPathLocator(IFogProject project)
        {
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }

            m_project = project;
        }

        #region Properties

        private bool IsComputationPathValid
        {
            get { return FileSystemContext.Default.DirectoryExists(ComputationPath); }
        }

        /// <summary>
        /// A null project metadata or a null path both become an empty string.
        /// </summary>
        private string ComputationPath
        {
            get { return m_project?.Metadata?.ComputationPath ?? string.Empty; }
        }

        #endregion

        #region Methods

        [SuppressMessage("ReSharper", "CatchAllClause")]
        public string GetAndValidateComputationPath()
        {
            try
            {
                return GetAndValidateComputationPathUnsafe();
            }
            catch (UserCanceledException)
            {
                throw;
            }
            catch (FogValidationException ex)
            {
                // Validation failures are swallowed after the warning, so control falls through to
                // return an empty string.
                CommonUtils.ShowWarningMessage(m_project.OwnerHWnd, ex.Message);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(m_project.OwnerHWnd, ex);
                throw;
            }

            return string.Empty;
        }

        /// <summary>
        /// The user gets at most two edits. Yes to the first question opens one edit. If the path
        /// is still invalid, Retry opens a second edit. Answering No or Cancel throws
        /// UserCanceledException, and so does a path that is still missing after the edits.
        /// </summary>
        private string GetAndValidateComputationPathUnsafe()
        {
            if (IsComputationPathValid)
            {
                return ComputationPath;
            }

            DialogResult result =
                CommonUtils.ShowYesNoQuestion(m_project.OwnerHWnd, Resources.SPECIFY_COMPUTATION_PATH);
            if (result != DialogResult.Yes)
            {
                throw new UserCanceledException();
            }

            m_project.ConfigurationManager.Extension.ProjectRepository.EditProject();
            if (!IsComputationPathValid)
            {
                DialogResult retry =
                    CommonUtils.ShowRetryCancelQuestion(m_project.OwnerHWnd,
                                                        Resources.COMPUTATION_PATH_IS_STILL_NOT_SPECIFIED);
                if (retry != DialogResult.Retry)
                {
                    throw new UserCanceledException();
                }
                else
                {
                    m_project.ConfigurationManager.Extension.ProjectRepository.EditProject();
                }
            }

            if (!IsComputationPathValid)
            {
                // Unlike the earlier cancels, this one carries a message explaining why the run
                // cannot complete.
                throw new UserCanceledException(Resources.MISSING_COMPUTATION_PATH_PREVENTS_COMPLETION);
            }

            if (!IsComputationPathValid)
            {
                return string.Empty;
            }
            return ComputationPath;
        }

        #endregion
    }
}
