/*
 * Finds parallel pipes, meaning two or more pipes that join the same pair of manholes in either
 * direction, and shows them as a layer. ValidateLayer first calls GetFromToManholes, which counts
 * pipes per unordered manhole pair and keeps only pairs with two or more pipes. It then creates a
 * scratch feature class with the pipe fields through CreateFields, scans the pipes again and uses
 * CopyFields to copy each pipe whose pair survived. Last, it points the given layer at the scratch
 * class with a thick line symbol and reports the copied feature count as invalid items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Validation;

namespace FOG.Project.HystemExtran7.Validation.Pipes
{
    public sealed class HEValidatorParallelPipes : FogSingleGroupValidator
    {
        public HEValidatorParallelPipes( IFogProject project ) : base( project )
        {
        }

        /// <summary>
        /// Adds every field of the Pipe element to the scratch feature class. It returns a map from
        /// each field's index in the pipe class to its index in the scratch class, and CopyFields
        /// uses that map to move values.
        /// </summary>
        private Dictionary<int, int> CreateFields( IFeatureClass temporaryFeatureClass )
        {
            IFogElement element = Structure["Pipe"];

            Dictionary<int, int> map = new Dictionary<int, int>();
            foreach( IFogField field in element.Fields )
            {
                GdbUtils.CreateAndAddField( temporaryFeatureClass, field.ESRIName, field.ESRIField.AliasName, field.ESRIFieldType,
                    field.ESRIField.Length, field.ESRIField.DefaultValue, field.ESRIField.IsNullable );
                map.Add( field.ESRIIndex, temporaryFeatureClass.FindField( field.ESRIName ) );
            }
            return map;
        }

        /// <summary>
        /// Writes each mapped value from the pipe into the buffer, which is reused, so every copied
        /// field is overwritten on each call. It then gives the buffer a copy of the pipe's
        /// geometry.
        /// </summary>
        private void CopyFields( IFeatureBuffer featureBuffer, IFeature pipe, Dictionary<int, int> map )
        {
            foreach (KeyValuePair<int, int> mapItem in map )
            {
                GdbUtils.SetRowValue( featureBuffer, mapItem.Value, GdbUtils.GetRowValue( pipe, mapItem.Key ) );
            }
            featureBuffer.Shape = pipe.ShapeCopy;
        }

        public override ILayerValidationResult ValidateLayer( IGeoFeatureLayer featureLayer, IFogProgressBar progressBar )
        {
            progressBar.Initialize( Common.Properties.Resources.MESSAGE_PREPARING, 1 );
            IFogElement element = Structure["Pipe"];
            IFogField from = element.Fields["FromManholeID"];
            IFogField to = element.Fields["ToManholeID"];
            // The outer and inner keys are manhole IDs. A parallel pair may be stored under either
            // of its two manholes.
            Dictionary<String, Dictionary<String, int>> list = GetFromToManholes();
            IFeatureClass temporaryFeatureClass = GdbUtils.CreateFeatureClass( WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory().CreateNewScratchWorkspace(),
                "ParallelPipes", element.ESRIFeatureClass.ShapeType, element.ESRISpatialReference );
            Dictionary<int, int> map = CreateFields( temporaryFeatureClass );

            if ( list.Count > 0 && temporaryFeatureClass != null )
            {
                // This is the same filter GetFromToManholes uses, so only pipes with both manhole
                // IDs set are scanned.
                IQueryFilter queryFilter = GdbUtils.CreateQueryFilter( string.Empty,
                    String.Format( "({0} IS NOT NULL) AND ({1} IS NOT NULL)", from.ESRIName, to.ESRIName ) );

                using (FOGCursor cursor = FOGCursor.MakeSearchCursor( element.ESRIFeatureClass, queryFilter, true ) )
                {
                    using (FOGCursor insertCursor = FOGCursor.MakeInsertCursor( temporaryFeatureClass, true ) )
                    {
                        // One buffer is filled and inserted for each matching pipe.
                        IFeatureBuffer buffer = GdbUtils.CreateFeatureBuffer( temporaryFeatureClass );

                        foreach (IFeature row in cursor.Features )
                        {
                            try
                            {
                                String fromManhole = GdbUtils.GetRowValue( row, from.ESRIIndex ) as string;
                                String toManhole = GdbUtils.GetRowValue( row, to.ESRIIndex ) as string;
                                Dictionary<String, int> pipeCnt;
                                // The pair is looked up in both orientations because
                                // GetFromToManholes stores it under the from manhole of the first
                                // pipe it met. For example, a pair counted as pipeCounts[A][B]
                                // still matches a pipe running from B to A through the second
                                // test.
                                if (list.TryGetValue(fromManhole, out pipeCnt) && pipeCnt.ContainsKey(toManhole) 
                                    || list.TryGetValue( toManhole, out pipeCnt ) && pipeCnt.ContainsKey( fromManhole ) )
                                {
                                    CopyFields( buffer, row, map );
                                    insertCursor.InsertFeature( buffer );
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                CommonUtils.ReleaseComObject( queryFilter );
            }
            featureLayer.Renderer = new SimpleRendererClass();
            ICartographicLineSymbol lineSymbol = GraphicalUtils.CreateCartographicLineSymbol( GraphicalUtils.CreateLineTemplateForSimpleStyle( esriSimpleLineStyle.esriSLSSolid ), 5.0,
                GraphicalUtils.CreateColor( 255, 170, 0 ), false );
            lineSymbol.Join = esriLineJoinStyle.esriLJSRound;
            ( (ISimpleRenderer)featureLayer.Renderer ).Symbol = (ISymbol)lineSymbol;
            featureLayer.FeatureClass = temporaryFeatureClass;

            // The count is read back from the scratch class, which holds exactly the pipes
            // inserted above.
            int featureCount = GdbUtils.GetFeatureCount( featureLayer.FeatureClass );
            return new LayerValidationResult() { AbleToValidate = true, InvalidItemsCount = featureCount };
        }

        public override IFogElement ElementValidationLayerIsBasedOn
        {
            get
            {
                return Structure["Pipe"];
            }
        }

        /// <summary>
        /// Counts pipes per unordered pair of manholes and returns only the pairs joined by at
        /// least two pipes. Outer keys whose inner dictionary ends up empty are dropped.
        /// </summary>
        private Dictionary<String, Dictionary<String, int>> GetFromToManholes()
        {
            IFogElement element = Structure["Pipe"];
            IFogField fromMH = element.Fields["FromManholeID"];
            IFogField toMH = element.Fields["ToManholeID"];
            Dictionary<String, Dictionary<String, int>> pipeCounts = new Dictionary<String, Dictionary<String, int>>();
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter( FOGCursor.MakeFieldsList( fromMH.ESRIName, toMH.ESRIName ),
                String.Format( "({0} IS NOT NULL) AND ({1} IS NOT NULL)", fromMH.ESRIName, toMH.ESRIName ) );

            using (FOGCursor Cursor = FOGCursor.MakeSearchCursor( element.ESRIFeatureClass, queryFilter, true ) )
            {
                foreach (IRow row in Cursor.Rows )
                {
                    String frommh = GdbUtils.GetRowValue(row, fromMH.ESRIIndex) as string;
                    String tomh = GdbUtils.GetRowValue( row, toMH.ESRIIndex ) as string;

                    Dictionary<String, int> otherManholeCounts;
                    // If the pair is already counted under the to manhole, the pipe is counted
                    // there so that A-B and B-A pipes share one counter.
                    if (pipeCounts.TryGetValue(tomh, out otherManholeCounts) && otherManholeCounts.ContainsKey( frommh ) )
                    {
                        // Example: pipes A-B, B-A, A-B give pipeCounts[A][B] = 3.
                        otherManholeCounts[frommh] = otherManholeCounts[frommh] + 1;
                    }
                    else
                    {
                        // Otherwise the pair is counted under the from manhole. Its inner
                        // dictionary is created the first time that manhole appears as a from end.
                        if (!pipeCounts.TryGetValue(frommh, out otherManholeCounts ) )
                        {
                            pipeCounts.Add( frommh, otherManholeCounts = new Dictionary<string, int>() );
                        }
                        otherManholeCounts[tomh] = otherManholeCounts.ContainsKey( tomh ) ? otherManholeCounts[tomh] + 1 : 1;
                    }
                }
            }

            // Pruning uses helper lists because a dictionary cannot be changed while it is being
            // enumerated. First, pairs with a count below 2 are removed from each inner
            // dictionary; then outer manholes left without pairs are collected and removed. For
            // example, pipes A-B, B-A and A-C leave pipeCounts[A] = {B: 2}, and A-C is dropped.
            List<String> items = new List<String>();
            foreach( KeyValuePair<String, Dictionary<String, int>> item in pipeCounts )
            {
                List<String> toRemove = new List<String>();
                foreach( KeyValuePair<String, int> item2 in item.Value )
                {
                    if ( item2.Value < 2 )
                    {
                        toRemove.Add( item2.Key );
                    }
                }
                foreach( String itemToRemove in toRemove )
                {
                    item.Value.Remove( itemToRemove );
                }
                if ( item.Value.Count == 0 )
                {
                    items.Add( item.Key );
                }
            }
            foreach( String item in items )
            {
                pipeCounts.Remove( item );
            }
            CommonUtils.ReleaseComObject( queryFilter );
            return pipeCounts;
        }
    }
}
