using System;
using System.Linq;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.Utilities;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessor;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.ConversionTools;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geoprocessing;

namespace FOG.Project.HystemExtran7.DataTransferWizard.Cad
{
    /// <summary>
    /// Allocates a temporal geodatabase for CAD file manipulation.
    /// </summary>
    internal class TemporalCadGeodatabase
    {
        /// <summary>
        /// The implementation of the stuff.
        /// </summary>
        private readonly TemporalCadGeodatabaseImpl m_implementation;

        /// <summary>
        /// The only implementation in use targets the 10.0 toolset and places the imported layers
        /// inside a feature dataset.
        /// </summary>
        public TemporalCadGeodatabase()
        {
            m_implementation = new TemporalCadGeodatabaseFor100Impl();
        }

        /// <summary>
        /// Creates the temporal geodatabase.
        /// </summary>
        /// <param name="cadFilePath">The CAD file path.</param>
        /// <param name="progressDialog">The progress dialog.</param>
        public void Create(string cadFilePath, IFogProgressBar progressDialog)
        {
            m_implementation.Create(cadFilePath, progressDialog);
        }

        /// <summary>
        /// Gets a value indicating whether the temporal geodatabase is created.
        /// </summary>
        public bool HasGeodatabase
        {
            get
            {
                // Stays false until Create has set the workspace, and becomes false again after
                // Dispose.
                return m_implementation.Workspace != null;
            }
        }

        /// <summary>
        /// Gets the SQL syntax.
        /// </summary>
        public ISQLSyntax SqlSyntax
        {
            get
            {
                // The casts below assume Create has run; before that, or after Dispose, the
                // workspace is null and these members fail.
                return (ISQLSyntax)m_implementation.Workspace;
            }
        }

        /// <summary>
        /// Gets an workspace name of the temporal geodatabase.
        /// </summary>
        public IWorkspaceName WorkspaceName
        {
            get
            {
                return (IWorkspaceName)((IDataset)m_implementation.Workspace).FullName;
            }
        }

        /// <summary>
        /// Opens a feature class from the temporal geodatabase.
        /// </summary>
        /// <param name="name">The name of the feature class.</param>
        /// <returns>The instance of the opened feature class; or <c>null</c> if none.</returns>
        public IFeatureClass OpenFeatureClass(string name)
        {
            return m_implementation.OpenFeatureClass(name);
        }

        /// <summary>
        /// Creates the query definition.
        /// </summary>
        /// <returns>The instance of the query definition; or <c>null</c> if none.</returns>
        public IQueryDef CreateQueryDef()
        {
            return ((IFeatureWorkspace)m_implementation.Workspace).CreateQueryDef();
        }

        /// <summary>
        /// Disposes the created temporal geodatabase.
        /// </summary>
        public void Dispose()
        {
            m_implementation.Dispose();
        }

        /// <summary>
        /// Abstract implementation for various versions of ArcGis.
        /// </summary>
        private abstract class TemporalCadGeodatabaseImpl
        {
            /// <summary>
            /// The temporal geodatabase.
            /// </summary>
            protected IWorkspace m_temporalGeodatabase;

            /// <summary>
            /// Creates the specified CAD file.
            /// </summary>
            /// <param name="cadFilePath">The CAD file path.</param>
            /// <param name="progressDialog">The progress dialog to show.</param>
            public abstract void Create(string cadFilePath, IFogProgressBar progressDialog);

            /// <summary>
            /// Gets the workspace of the created geodatabase.
            /// </summary>
            public IWorkspace Workspace
            {
                get { return m_temporalGeodatabase; }
            }

            /// <summary>
            /// Opens the feature class from the temporal geodatabase.
            /// </summary>
            /// <param name="name">The name of the feature class.</param>
            /// <returns>The instance of the feature class.</returns>
            public virtual IFeatureClass OpenFeatureClass(string name)
            {
                return GdbUtils.OpenFeatureClassFromWorkspace(m_temporalGeodatabase, name);
            }

            /// <summary>
            /// Disposes the created temporal geodatabase.
            /// </summary>
            public virtual void Dispose()
            {
                // Only the reference is dropped; nothing here deletes the scratch workspace on
                // disk.
                m_temporalGeodatabase = null;
            }

            /// <summary>
            /// Validates the tool execution.
            /// </summary>
            /// <param name="geoprocessorResult">The geoprocessor result.</param>
            protected void ValidateToolExecution(IGeoProcessorResult geoprocessorResult)
            {
                if (geoprocessorResult != null)
                {
                    // Severity 2 means errors, so warnings alone (severity 1) never abort the
                    // import.
                    if (geoprocessorResult.MaxSeverity > 1)
                    {
                        // Only error-level messages are collected; if the tool reports none, no
                        // exception is thrown even when the severity is above 1.
                        string messages = geoprocessorResult.GetMessages(2);
                        if (!string.IsNullOrEmpty(messages))
                        {
                            throw new FogGeoprocessingException(messages);
                        }
                    }
                }            
            }
        }

        /// <summary>
        /// The 10.0 version of ArcGis implementation.
        /// </summary>
        private class TemporalCadGeodatabaseFor100Impl : TemporalCadGeodatabaseImpl
        {
            /// <summary>
            /// The name of feature dataset.
            /// </summary>
            private const string FEATURE_DATASET_NAME = "CAD_Dataset";

            /// <summary>
            /// Creates the specified CAD file.
            /// </summary>
            /// <param name="cadFilePath">The CAD file path.</param>
            /// <param name="progressDialog">The progress dialog to show.</param>
            public override void Create(string cadFilePath, IFogProgressBar progressDialog)
            {
                // The workspace is created inside a using block, so the provider is disposed once
                // it has handed out the workspace while the workspace itself is kept.
                using (var scratchWorkspaceProvider = new FileScratchWorkspaceProvider())
                {
                    m_temporalGeodatabase = (IWorkspace)scratchWorkspaceProvider.CreateWorkspace();
                }

                var executor = new Geoprocessor();
                // The conversion runs in the background, so its output layers must not be added to
                // any open map.
                executor.AddOutputsToMap = false;

                // The CAD layers are written into a feature dataset named by FEATURE_DATASET_NAME,
                // and OpenFeatureClass looks them up there under the same name.
                IGPProcess tool = new CADToGeodatabase(cadFilePath,
                    m_temporalGeodatabase.PathName, FEATURE_DATASET_NAME, 1000);

                IGeoProcessorResult result = (IGeoProcessorResult)executor.Execute(tool,
                    progressDialog.CreateCancelTracker());

                // A null result is treated as the user cancelling through the progress dialog's
                // tracker, not as a tool error.
                if (result == null)
                {
                    throw new OperationAbortedException();
                }

                ValidateToolExecution(result);
            }

            /// <summary>
            /// Opens the feature class from the temporal geodatabase.
            /// </summary>
            /// <param name="name">The name of the feature class.</param>
            /// <returns>The instance of the feature class.</returns>
            public override IFeatureClass OpenFeatureClass(string name)
            {
                try
                {
                    // The classes live inside the feature dataset, not at the workspace root, so
                    // the base lookup by workspace would not find them.
                    return ((IFeatureClassContainer)((IFeatureWorkspace)m_temporalGeodatabase).OpenFeatureDataset(
                        FEATURE_DATASET_NAME)).get_ClassByName(name);
                }
                catch (Exception e)
                {
                    // The message adds the class name and the geodatabase path, and the underlying
                    // error is kept as the inner exception.
                    throw new Exception(string.Format("Can't open class named {0} from {1}",
                        name, m_temporalGeodatabase.PathName), e);
                }
            }
        }
    }
}
