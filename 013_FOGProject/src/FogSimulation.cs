using FOG.Common;
using FOG.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FOG.Common.Properties;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project
{
    /// <summary>
    /// Class for management simulations.
    /// </summary>
    public abstract class FogSimulation : IFogSimulation
    {
        #region Variables

        /// <summary>
        /// The current project.
        /// </summary>
        protected IFogProject m_project;

        /// <summary>
        /// The application context.
        /// </summary>
        protected ApplicationContext m_appContext;

        /// <summary>
        /// The time series viewer windows of the active LANTEREL project window.
        /// </summary>
        protected IFogWindowCollection m_timeSeriesViewerWindows;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FogSimulation" /> class.
        /// </summary>
        /// <param name="project">The active project.</param>
        protected FogSimulation(IFogProject project)
        {
            m_project = project;
            // Needs project.Structure.Application when the object is constructed, so the project
            // must already be loaded.
            m_appContext = new ApplicationContext(project.Structure.Application);
        }

        #endregion

        #region Events

        /// <summary>
        /// Event handler for starting simulation.
        /// </summary>
        public event StartSimulationEventHandler OnStartSimulation;
        /// <summary>
        /// Event handler for finishing simulation.
        /// </summary>
        public event FinishSimulationEventHandler OnFinishSimulation;

        /// <summary>
        /// Raises the start simulation event.
        /// </summary>
        protected virtual void RaiseStartSimulationEvent()
        {
            OnStartSimulation?.Invoke();
        }

        /// <summary>
        /// Raises the finish simulation event.
        /// </summary>
        protected virtual void RaiseFinishSimulationEvent()
        {
            OnFinishSimulation?.Invoke();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Check the given spatial reference.
        /// </summary>
        /// <param name="spatialRef">ESRI Spatial reference</param>
        /// <returns>True if the reference is compatible wit lanterel system</returns>
        protected bool IsCoordinateSystemCompatible(ESRI.ArcGIS.Geometry.ISpatialReference spatialRef)
        {
            // The manhole element's spatial reference is used as the project's reference system.
            return GeometryUtils.AreCoordinateSystemsCompatible(m_project.Structure["Manhole"].ESRISpatialReference,
                                                                spatialRef);
        }

        /// <summary>
        /// Shows the incompatible coordinate system message.
        /// </summary>
        protected DialogResult ShowIncompatibleCoordinateSystemMessage()
        {
            // A Yes/No warning; the caller decides from the result whether to go on with the
            // simulation.
            return m_appContext.ShowMessage(Resources.INCOMPATIBLE_COORDINATE_SYSTEM_FOR_SIMULATION_QUESTION,
                                            Resources.WARNING_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Instantiates the time series window collection.
        /// </summary>
        /// <returns></returns>
        protected virtual IFogWindowCollection InstantiateTimeSeriesWindowCollection()
        {
            IFogConfigurationManager configManager = m_project.ConfigurationManager;
            return configManager.Extension.FogApplication.ExtensionEnvironment.CreateTimeSeriesWindowCollection(configManager.Application);
        }

        #endregion

        #region IFogSimulation Members

        /// <summary>
        /// Simulates this instance.
        /// </summary>
        public abstract void StartSimulation();

        /// <summary>
        /// Gets the result manager.
        /// </summary>
        public IFogResultManager ResultManager { get; protected set; }


        /// <summary>
        /// Gets the time series viewer window.
        /// </summary>
        public IFogWindowCollection TimeSeriesViewerWindows
        {
            get
            {
                // Created lazily on first access and then reused for the lifetime of this
                // simulation.
                if (this.m_timeSeriesViewerWindows == null)
                {
                    this.m_timeSeriesViewerWindows = this.InstantiateTimeSeriesWindowCollection();
                }

                return this.m_timeSeriesViewerWindows;
            }
        }

        /// <summary>
        /// Gets the time series viewer.
        /// </summary>
        public IFogTimeSeriesViewer TimeSeriesViewer
        {
            get
            {
                // Any failure along the chain, such as no current window, gives null instead of an
                // exception.
                try
                {
                    return this.TimeSeriesViewerWindows.CurrentWindow.WindowData as IFogTimeSeriesViewer;
                }
                catch (Exception)
                {
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the import-export element names.
        /// </summary>
        /// <value>
        /// The import-export element names.
        /// </value>
        [System.Xml.Serialization.XmlIgnore]
        public virtual IList<string> BaseSimulationTableNames
        {
            get
            {
                // The result element names are removed from the simulation element list, so only
                // the base simulation tables remain; Remove does nothing when a name is absent.
                IList<string> elementNames = m_project.Structure.GetElementNamesByClassType(ObjectClassType.Simulation);

                elementNames.Remove("ResultsManager");
                elementNames.Remove("ResultsPipe");
                elementNames.Remove("ResultsManhole");

                return elementNames;
            }
        }
        #endregion

        #region IFogModule Members

        /// <summary>
        /// Imports the module element rows.
        /// </summary>
        /// <param name="project">The actual project to import to.</param>
        public abstract void Import(IFogProject project);

        /// <summary>
        /// Exports the module elements to file.
        /// </summary>
        /// <param name="project">The actual project to export from.</param>
        public abstract void Export(IFogProject project);

        /// <summary>
        /// Exports a group of module elements to a file.
        /// </summary>
        public abstract void ExportGroup();

        /// <summary>
        /// Parameter dialogs of the named group; the base simulation offers none.
        /// </summary>
        /// <param name="groupName">Name of the parameter group.</param>
        public virtual IList<IParameterDialog> GetParameterDialogItems(string groupName)
        {
            return new List<IParameterDialog>();
        }
        #endregion
    }
}
