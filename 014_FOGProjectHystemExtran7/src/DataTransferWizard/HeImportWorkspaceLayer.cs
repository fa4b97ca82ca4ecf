using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.DataTransfer;
using FOG.Project.DataTransfer.Workspaces;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    /// <summary>
    /// Represents a layer in a Hystem Extran import workspace.
    /// </summary>
    sealed class HeImportWorkspaceLayer : ImportedWorkspaceLayer
    {
        /// <summary>
        /// Name of CAD Polygon Class
        /// </summary>
        public const string CAD_POLYGON_CLASS_NAME = "Polygon";

        /// <summary>
        /// CAD Layer Field Name
        /// </summary>
        const string CAD_LAYER_FIELD_NAME = "Layer";

        /// <summary>
        /// Initializes an instance of a Hystem Extran 7.5 Importworkspace layer class instances.
        /// </summary>
        /// <param name="importWorkspace"></param>
        public HeImportWorkspaceLayer( ImportWorkspace importWorkspace )
            : base( importWorkspace )
        {
            // A file-system workspace returns early here before any CAD polygon search is made.
            InitLayer( importWorkspace );
        }

        /// <summary>
        /// Initializes an instance of a Hystem Extran 7.5 Importworkspace layer class instances.
        /// </summary>
        /// <param name="importWorkspace"></param>
        /// <param name="datasetName"></param>
        public HeImportWorkspaceLayer( ImportWorkspace importWorkspace, string datasetName )
            : base( importWorkspace, datasetName )
        {
            // An empty or null dataset name leaves CadLayerDatasets as an empty dictionary.
            InitLayer( importWorkspace, datasetName );
        }

        /// <summary>
        /// Initializes an instance of a Hystem Extran 7.5 Importworkspace layer class instances.
        /// </summary>
        /// <param name="importWorkspace"></param>
        /// <param name="selectedDatasets"></param>
        public HeImportWorkspaceLayer( ImportWorkspace importWorkspace, IList<IDatasetName> selectedDatasets )
            : base( importWorkspace, selectedDatasets )
        {
            // With no selected datasets the search is skipped and CadLayerDatasets stays empty.
            InitLayer( importWorkspace, selectedDatasets );
        }

        /// <summary>
        /// Gets an indicator whether a layer has Cad layer datasets
        /// </summary>
        public bool HasCadLayerDatasets
        {
            // CadLayerDatasets is set in every constructor, so the null check only guards against
            // use before initialisation.
            get { return ( CadLayerDatasets != null && CadLayerDatasets.Count > 0 ); }
        }

        /// <summary>
        /// Gets a list of HE7 cad layer dataset infos.
        /// </summary>
        /// <value> list of HE7 CAD layer dataset infos</value>
        public IDictionary<string, IHe7CadLayerDatasetInfo> CadLayerDatasets { get; private set; }

        /// <summary>
        /// Initializes all local members.
        /// </summary>
        /// <param name="importWorkspace"></param>
        /// <param name="selectedDatasets"></param>
        void InitLayer( ImportWorkspace importWorkspace, IList<IDatasetName> selectedDatasets )
        {
            PrepareMembers( importWorkspace );

            if ( selectedDatasets == null )
            {
                return;
            }

            // Only DWG workspaces carry the Layer field on the Polygon class, so other types keep
            // an empty dictionary.
            if ( Workspace.WorkspaceType != ImportWorkspaceType.CAD )
            {
                return;
            }

            FindCadSpecificLayers();
        }

        /// <summary>
        /// Initializes all local members.
        /// </summary>
        /// <param name="importWorkspace"></param>
        void InitLayer( ImportWorkspace importWorkspace )
        {
            PrepareMembers( importWorkspace );

            // This check runs before the DWG type check, so a DWG source opened as a file-system
            // workspace never gets its CAD layers read.
            if ( Workspace.Workspace.Type == esriWorkspaceType.esriFileSystemWorkspace )
            {
                return;
            }

            if ( Workspace.WorkspaceType != ImportWorkspaceType.CAD )
            {
                return;
            }

            FindCadSpecificLayers();
        }

        /// <summary>
        /// Initializes all local members.
        /// </summary>
        /// <param name="importWorkspace"></param>
        /// <param name="datasetName"></param>
        void InitLayer( ImportWorkspace importWorkspace, string datasetName )
        {
            PrepareMembers( importWorkspace );

            if ( string.IsNullOrEmpty( datasetName ) )
            {
                return;
            }

            if ( Workspace.WorkspaceType != ImportWorkspaceType.CAD )
            {
                return;
            }

            FindCadSpecificLayers();
        }

        /// <summary>
        /// Prepare class members.
        /// </summary>
        /// <param name="importWorkspace"></param>
        void PrepareMembers( ImportWorkspace importWorkspace )
        {
            // Every constructor path calls this first, so CadLayerDatasets is never null after
            // construction.
            CadLayerDatasets = new Dictionary<string, IHe7CadLayerDatasetInfo>();
        }

        /// <summary>
        /// Finds the values of polygon dataset specified by <tt>CAD_LAYER_FIELD_NAME</tt> that
        /// indicate the use of CAD layer.
        /// </summary>
        void FindCadSpecificLayers()
        {
            ImportedDataset dataset;
            //search for polygon layer/dataset
            if ( ExternalFeatureClasses.TryGetValue( CAD_POLYGON_CLASS_NAME, out dataset ) && dataset != null )
            {
                // Held outside the try so the finally block can release the COM filter even when
                // the cursor fails.
                IQueryFilter queryFilter = null;

                try
                {
                    // The empty string is passed as the where clause, so every row of the Polygon
                    // class is read.
                    queryFilter = GdbUtils.CreateQueryFilter( CAD_LAYER_FIELD_NAME, string.Empty );

                    //search for records with value of interest in field
                    using ( var cursor = FOGCursor.MakeSearchCursor( dataset.Data, queryFilter, true ) )
                    {
                        var fieldIndex = cursor.FindField( CAD_LAYER_FIELD_NAME );
                        foreach ( IRow row in cursor.Rows )
                        {
                            // Each distinct Layer value becomes one entry; for example three
                            // polygons on layers A, A and B give two entries, A and B.
                            string safeLayerName = row.Value[fieldIndex].ToString();
                            //check for unique names
                            if ( !CadLayerDatasets.ContainsKey( safeLayerName ) )
                            {
                                CadLayerDatasets.Add(
                                    safeLayerName,
                                    new CadLayerDatasetInfo( CAD_POLYGON_CLASS_NAME, safeLayerName, CAD_LAYER_FIELD_NAME ) );
                            }
                        }
                    }
                }
                finally
                {
                    // The filter is a COM object and is released explicitly rather than left to
                    // finalisation.
                    queryFilter.ReleaseComObject();
                }
            }
        }
    }
}
