/*
 * Flags main pipes whose invert level at a manhole differs from the level of another pipe at that
 * same manhole. A first pass over the main pipes builds, for each manhole ID, a list of the pipes
 * ending there with their rounded invert at that end. A second pass runs the same query and
 * compares each pipe's from and to levels with the other entries under those manholes. It copies
 * each offending pipe into a scratch feature class, which CreateFields sets up, together with two
 * flags and the largest difference at each end. PrepareFeatureLayer supplies the layer and its
 * symbology from a layer template.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Validation;
using HEInterfaces;

namespace FOG.Project.HystemExtran7.Validation.Pipes
{
    class He7ValidatorPipeInvertLevelChange2 : FogObjectValidator
    {
        /// <summary>
        /// Names of the four result fields that CreateFields adds and ValidateLayer looks up by
        /// name.
        /// </summary>
        private const String m_isLevelChangeFromFieldName = "Sohlungleich_oben";
        private const String m_isLevelChangeToFieldName = "Sohlungleich_unten";
        private const String m_levelDiffFromFieldName = "Sohldifferenz_oben";
        private const String m_levelDiffToFieldName = "Sohldifferenz_unten";

        public He7ValidatorPipeInvertLevelChange2( IFogProject project ) : base( project )
        {
        }

        /// <summary>
        /// One pipe end at a manhole. The level is stored as a decimal and built by the same
        /// rounding as the second pass, so equal levels compare equal.
        /// </summary>
        private class PipeInfo
        {
            public String Name { get; set; }
            public decimal BottomElevation { get; set; }
        }

        public override ILayerValidationResult ValidateLayer( IGeoFeatureLayer  featureLayer, IFogProgressBar progressBar )
        {
            IFogElement pipeElement = Structure["Pipe"];

            String whereClause;
            whereClause = FogQueryConstructor.FieldEquals( pipeElement, "StructureType", (int)HEInterfaces.HE7EnumStructureType.Main );
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter( String.Empty, whereClause );

            Dictionary<String, List<PipeInfo>> map = new Dictionary<String, List<PipeInfo>>();
            // The decimal places of FromLevel are used to round both the from and to levels.
            short decPlaces = pipeElement.Fields["FromLevel"].DecimalPlaces;
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor( pipeElement, queryFilter, true ) )
            {
                foreach (IRow row in cursor.Rows)
                {
                    String name = pipeElement.GetRowValue<String>( row, "PipeID" );
                    String from = pipeElement.GetRowValue<String>( row, "FromManholeID" );
                    String to = pipeElement.GetRowValue<String>( row, "ToManholeID" );
                    // A missing level counts as 0.0, so it is compared against its neighbours as
                    // zero.
                    double fromLevel = pipeElement.GetNullableRowValue<double>( row, "FromLevel" ) ?? 0.0;
                    double toLevel = pipeElement.GetNullableRowValue<double>( row, "ToLevel" ) ?? 0.0;

                    fromLevel = Math.Round( fromLevel, decPlaces );
                    toLevel = Math.Round( toLevel, decPlaces );

                    // Empty manhole IDs are skipped, so a pipe is listed only under the manholes
                    // it names.
                    if ( !String.IsNullOrEmpty( from ) )
                    {
                        if ( !map.ContainsKey( from ) ) { map[from] = new List<PipeInfo>(); }
                        map[from].Add( new PipeInfo() { Name = name, BottomElevation = (decimal)fromLevel } );
                    }
                    if ( !String.IsNullOrEmpty( to ) )
                    {
                        if ( !map.ContainsKey( to ) ) { map[to] = new List<PipeInfo>(); }
                        map[to].Add( new PipeInfo() { Name = name, BottomElevation = (decimal)toLevel } );
                    }
                }
            }

            IFeatureClass temporaryFeatureClass = GdbUtils.CreateFeatureClass( WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory().CreateNewScratchWorkspace(),
                "PipeBottomElevationChange", pipeElement.ESRIFeatureClass.ShapeType, pipeElement.ESRISpatialReference );

            // copyMap maps pipe field indexes to scratch field indexes for the copied fields. The
            // four result fields are added as well, but they are not in the map.
            Dictionary<int, int> copyMap = CreateFields( temporaryFeatureClass );

            int isLevelChangeFromIndex = temporaryFeatureClass.FindField( m_isLevelChangeFromFieldName );
            int isLevelChangeToIndex = temporaryFeatureClass.FindField( m_isLevelChangeToFieldName );
            int levelDiffFromIndex = temporaryFeatureClass.FindField( m_levelDiffFromFieldName );
            int levelDiffToIndex = temporaryFeatureClass.FindField( m_levelDiffToFieldName );
 
            int errorCnt = 0;
            // This pass runs the same filter as the first, so each non-empty manhole ID read here
            // was added to map there.
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(pipeElement, queryFilter, true ) )
            {
                using (FOGCursor insertCursor = FOGCursor.MakeInsertCursor(temporaryFeatureClass, true ) )
                {
                    IFeatureBuffer buffer = GdbUtils.CreateFeatureBuffer( temporaryFeatureClass );

                    foreach (IFeature row in cursor.Features )
                    {
                        String name = pipeElement.GetRowValue<String>( row, "PipeID" );
                        String from = pipeElement.GetRowValue<String>( row, "FromManholeID" );
                        String to = pipeElement.GetRowValue<String>( row, "ToManholeID" );
                        double fromLevel = pipeElement.GetNullableRowValue<double>( row, "FromLevel" ) ?? 0.0;
                        double toLevel = pipeElement.GetNullableRowValue<double>( row, "ToLevel" ) ?? 0.0;

                        decimal fromValue = (decimal)Math.Round( fromLevel, decPlaces );
                        decimal toValue = (decimal)Math.Round( toLevel, decPlaces );

                        Boolean isLevelChangeFrom = false, isLevelChangeTo = false;
                        // A difference stays 0.0 at an end where no other pipe differs.
                        double maxDifferenceFrom = 0.0, maxDifferenceTo = 0.0;

                        //Test "von" Schacht
                        if ( !String.IsNullOrEmpty( from ) )
                        {
                            // Entries are skipped by PipeID. This removes the pipe's own entries,
                            // including both of its entries when its two ends name the same
                            // manhole, and also any pipe that shares its ID.
                            IEnumerable<PipeInfo> pipes = map[from].Where( p => p.Name != name );
                            foreach (PipeInfo pipe in pipes )
                            {
                                // For example, if this pipe's from level is 100.25 and the other
                                // pipes at that manhole have 100.25 and 100.10, then
                                // isLevelChangeFrom becomes true and maxDifferenceFrom becomes
                                // 0.15.
                                if ( pipe.BottomElevation != fromValue )
                                {
                                    double diff = (double)Math.Abs( pipe.BottomElevation - fromValue );

                                    isLevelChangeFrom = true;
                                    maxDifferenceFrom = Math.Max( maxDifferenceFrom, diff );
                                }
                            }
                        }
                        //Test "zu" Schacht
                        if ( !String.IsNullOrEmpty( to ) )
                        {
                            IEnumerable<PipeInfo> pipes = map[to].Where( p => p.Name != name );
                            foreach (PipeInfo pipe in pipes)
                            {
                                if (pipe.BottomElevation != toValue)
                                {
                                    double diff = (double)Math.Abs( pipe.BottomElevation - toValue );

                                    isLevelChangeTo = true;
                                    maxDifferenceTo = Math.Max( maxDifferenceTo, diff );
                                }
                            }
                        }

                        // A pipe is counted once even when both ends differ, so errorCnt equals
                        // the number of inserted features.
                        if ( isLevelChangeFrom || isLevelChangeTo )
                        {
                            errorCnt++;
                            CopyFields( buffer, row, copyMap );

                            // All four result fields are set on every insert, so the reused buffer
                            // carries no values left over from the previous pipe.
                            GdbUtils.SetRowValue( buffer, isLevelChangeFromIndex, isLevelChangeFrom );
                            GdbUtils.SetRowValue( buffer, isLevelChangeToIndex, isLevelChangeTo );
                            GdbUtils.SetRowValue( buffer, levelDiffFromIndex, maxDifferenceFrom );
                            GdbUtils.SetRowValue( buffer, levelDiffToIndex, maxDifferenceTo );

                            insertCursor.InsertFeature( buffer );
                        }
                    }
                }
            }

            // The layer now shows only the flagged pipes from the scratch class.
            featureLayer.FeatureClass = temporaryFeatureClass;
            return new LayerValidationResult() { AbleToValidate = true, InvalidItemsCount = errorCnt };
        }

        /// <summary>
        /// Loads the layer from "pipe_invert_level_change.lyr" in the LayerTemplates folder next to
        /// the assembly, so its symbology comes from that file. The file is closed after its layer
        /// is taken.
        /// </summary>
        public override IFeatureLayer PrepareFeatureLayer()
        {
            LayerFileClass layerFile = new LayerFileClass();
            string path = Path.Combine( FileSystemContext.Default.AssemblyDirectory, "LayerTemplates", "pipe_invert_level_change.lyr" );
            layerFile.Open( path );
            IFeatureLayer layer = (IFeatureLayer)layerFile.Layer;
            layerFile.Close();
            return layer;
        }

        /// <summary>
        /// Adds the copied pipe fields, then the four nullable result fields with resource-based
        /// aliases. The flags take the type, length and default of the NoReturnFlow field. The
        /// differences take those of FromLevel.
        /// </summary>
        private Dictionary<int, int> CreateFields( IFeatureClass temporaryFeatureClass )
        {
            List<IFogField> fields = GetFieldsForErrorChecking();
            Dictionary<int, int> map = new Dictionary<int, int>();

            foreach( IFogField field in fields )
            {
                GdbUtils.CreateAndAddField( temporaryFeatureClass, field.ESRIName, field.ESRIField.AliasName, field.ESRIFieldType,
                    field.ESRIField.Length, field.ESRIField.DefaultValue, field.ESRIField.IsNullable );
                map.Add( field.ESRIIndex, temporaryFeatureClass.FindField( field.ESRIName ) );
            }

            IFogElement pipeElement = Structure["Pipe"];
            IField pipeLevelField = pipeElement.Fields.FindESRIField( "FromLevel" );
            IField returnFlowFlag = pipeElement.Fields.FindESRIField( "NoReturnFlow" );

            GdbUtils.CreateAndAddField( temporaryFeatureClass, m_isLevelChangeFromFieldName, Properties.Resources.PIPE_INVERT_CHANGE_FROM_FIELD_NAME,
                returnFlowFlag.Type, returnFlowFlag.Length, returnFlowFlag.DefaultValue, true );
            GdbUtils.CreateAndAddField( temporaryFeatureClass, m_isLevelChangeToFieldName, Properties.Resources.PIPE_INVERT_CHANGE_TO_FIELD_NAME,
                returnFlowFlag.Type, returnFlowFlag.Length, returnFlowFlag.DefaultValue, true );
            GdbUtils.CreateAndAddField( temporaryFeatureClass, m_levelDiffFromFieldName, Properties.Resources.PIPE_INVERT_DIFFERENCE_FROM_FIELD_NAME,
                pipeLevelField.Type, pipeLevelField.Length, pipeLevelField.DefaultValue, true );
            GdbUtils.CreateAndAddField( temporaryFeatureClass, m_levelDiffToFieldName, Properties.Resources.PIPE_INVERT_DIFFERENCE_TO_FIELD_NAME,
                pipeLevelField.Type, pipeLevelField.Length, pipeLevelField.DefaultValue, true );
            return map;
        }

        /// <summary>
        /// Only the ID, FromLevel and ToLevel fields are copied into the result.
        /// </summary>
        private List<IFogField> GetFieldsForErrorChecking()
        {
            IFogElement pipeElement = Structure["Pipe"];

            return new List<IFogField>() { pipeElement.Fields.IDField, pipeElement.Fields["FromLevel"], pipeElement.Fields["ToLevel"]
        };
        }

        /// <summary>
        /// Copies the mapped values and a copy of the pipe's geometry into the reused buffer.
        /// </summary>
        private void CopyFields( IFeatureBuffer featureBuffer, IFeature pipe, Dictionary<int, int> map )
        {
            foreach (KeyValuePair<int, int> mapItem in map )
            {
                GdbUtils.SetRowValue( featureBuffer, mapItem.Value, GdbUtils.GetRowValue( pipe, mapItem.Key ) );
            }
            featureBuffer.Shape = pipe.ShapeCopy;
        }
    }
}
