using System;
using ESRI.ArcGIS.Framework;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Common.ArcGisSystem;

namespace FOG.Project.Network.Assign
{
    /// <summary>
    /// Basic commAds applied to current selection long profile work flow template
    /// </summary>
    public abstract class ProfileCommandWorkflow
    {
        /// <summary>
        /// If user did not open in longitudinal profile
        /// </summary>
        /// <param name="operationCaption"></param>
        /// <returns></returns>
        protected abstract ICommandResult DoInMapSelection(string operationCaption);
        /// <summary>
        /// in a Longitudinal profile
        /// </summary>
        /// <param name="longitudinalProfileWindow"></param>
        /// <returns></returns>
        protected abstract ICommandResult DoInLongitudalProfile(IDockableWindow longitudinalProfileWindow);
        
        /// <summary>
        /// Base class for profile commands
        /// </summary>
        /// <param name="project"></param>
        /// <param name="context"></param>
        protected ProfileCommandWorkflow(IFogProject project, ApplicationContext context)
        {
            // The project is required because Structure reads through it on every access, so a
            // null here would only fail later inside Run.
            if( project == null )
            {
                throw new ArgumentNullException("project");
            }
            if( context == null ) 
            {
                throw new ArgumentNullException("context");
            }

            // Both references are fixed for the lifetime of the workflow; subclasses read them
            // through the properties below.
            CurrentProject = project;
            Context = context;
        }
        
        /// <summary>
        /// Context
        /// </summary>
        public ApplicationContext Context { get; private set; }
        /// <summary>
        /// Project
        /// </summary>
        protected IFogProject CurrentProject { get; private set; }
        /// <summary>
        /// Project's structure
        /// </summary>
        protected IFogStructure Structure { get { return CurrentProject.Structure; } }

        /// <summary>
        /// Executes template
        /// </summary>
        /// <param name="operationCaption"></param>
        public void Run(string operationCaption)
        {
            // Validation runs before the profile window is looked up, so a subclass can abort by
            // throwing before anything is read or shown.
            Validate();

            // A null window is allowed here; IsProfileWindowVisible treats null as not visible and
            // the map selection path is taken.
            var dockableWindow = Structure.LongitudinalSections.EditorDockableWindow;
            ICommandResult result;
            //Has user used the long. profile to edit pipe structure?
            if( IsProfileWindowVisible(dockableWindow) )
            {
                // The open profile takes priority: when it is visible the map selection is ignored
                // entirely.
                result = DoInLongitudalProfile(dockableWindow);
            }
            else 
            {
                result = DoInMapSelection(operationCaption);
            }
            // A null result means there is nothing to report, so no dialog is shown.
            if( result != null )
            {
                result.Show(Context.ApplicationWnd);
            }
        }

        /// <summary>
        /// Confirms everithing is ok
        /// </summary>
        protected virtual void Validate()
        {
        }

        /// <summary>
        /// Executes command in longitudinal section
        /// </summary>
        /// <param name="longitudinalProfileWindow"></param>
        /// <param name="command"></param>
        /// <returns></returns>
        protected ICommandResult ExecuteCommandInProfile(IDockableWindow longitudinalProfileWindow, ILongitudalProfileCommand command)
        {
            var profileDialog = GetLongitudinalProfileDialog(longitudinalProfileWindow);
            return profileDialog.ExecuteCommand(command);
        }

        /// <summary>
        /// Gets Longitudinal's UI
        /// </summary>
        /// <param name="dockableWindow"></param>
        /// <returns></returns>
        protected ILongitudalProfileDialogCommands GetLongitudinalProfileDialog(IDockableWindow dockableWindow)
        {
            // The profile dialog is whatever user data the dockable window carries; the cast type
            // must match what the window stores.
            return dockableWindow.GetUserData<ILongitudalProfileDialogCommands>();
        }

        /// <summary>
        /// Profile window visible?
        /// </summary>
        /// <param name="longitudinalProfileWindow"></param>
        /// <returns></returns>
        protected static bool IsProfileWindowVisible(IDockableWindow longitudinalProfileWindow)
        {
            // The null check comes first so IsVisible is never called on a missing window.
            return longitudinalProfileWindow != null && longitudinalProfileWindow.IsVisible();
        }

        /// <summary>
        /// Verifies whether the botton level can be copied from the trrain model
        /// If the terrain model is not availble, throws an NotApplicableDataException exception
        /// </summary>
        protected void ValidateTerrainModelAvailability()
        {
            // Throws rather than returning false so callers that validate up front stop before any
            // feature is touched.
            if (Structure.RasterLayer == null)
            {
                throw new NotApplicableDataException(Resources.WARNING_NO_TERRAIN_LEVEL_IN_MODEL);
            }
        }
    }
}
