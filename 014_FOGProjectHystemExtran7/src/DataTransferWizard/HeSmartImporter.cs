/*
 * Imports a network of manholes, pipes and their attached structures into the target structure,
 * then repairs what a row-by-row import leaves inconsistent. While rows are imported, the per-row
 * methods PipeCustomAction, ValidatePipeStructure, ManholeCustomAction, ManholeElementCustomAction
 * and ConnectionPointsCustomAction check each buffer, set its shape and record type changes on the
 * pipe and manhole infos in the shared cache. After the base import, Import runs fixed passes over
 * the target tables: pipe geometry, pipe structure types, connection points, field resets, manhole
 * flags, deletions, streets and group item types. The passes pass work to each other through ID
 * sets keyed by structure or manhole type. Warning kinds are gathered by AddCommonWarning and
 * written once by GenerateCommonWarnings at the end. StructureAdapter must be assigned before
 * Init, which resets this shared state for each run.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.DataTransfer;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Structure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    /// <summary>
    /// Abstract base for the concrete importers. Derived classes assign StructureAdapter, which
    /// does the table-specific reading, layer lookup and deletion work, and use the protected
    /// per-row methods and helpers declared here.
    /// </summary>
    internal abstract class HeSmartImporter : SmartImporter
    {
        #region Local Variables

        /// <summary>
        /// Spatial reference of the target Manhole element, taken once in the constructor.
        /// ManholeCustomAction reads the XCoord and YCoord values of rows without geometry in this
        /// reference before projecting the point into the element's own reference.
        /// </summary>
        protected readonly ISpatialReference m_defaultSpatialReference;

        /// <summary>
        /// IDs of pipes whose structure-related columns ResetPipeValues must overwrite. The set is
        /// created lazily through PipesToReset, so it stays null when nothing needs resetting, and
        /// FinalizeImport sets it back to null.
        /// </summary>
        protected HashSet<string> m_pipesToReset;
        /// <summary>
        /// Warning kinds in the order they were first raised. Each kind appears at most once, and
        /// this order is the order of the messages GenerateCommonWarnings writes.
        /// </summary>
        protected List<HeImportWarnings> m_commonWarnings;

        /// <summary>
        /// For each warning kind, the distinct object IDs to list in its message. A kind can map to
        /// an empty set when it was raised only with a null ID.
        /// </summary>
        protected Dictionary<HeImportWarnings, HashSet<string>> m_idsOfCommonWarnings;
        /// <summary>
        /// Pipe IDs grouped by the structure type they had before this import. CheckPipeStructures
        /// fills it, the adapter deletes those structure rows, and
        /// DeleteAllOldStructuresAndElements then clears it.
        /// </summary>
        protected Dictionary<HePipeStructureType, HashSet<string>> m_structuresToDelete;
        /// <summary>
        /// Manhole IDs grouped by the manhole element type (basin, soakaway, outlet) whose row has
        /// to be deleted. UpdateManholesTypes fills it and DeleteAllOldStructuresAndElements
        /// consumes it.
        /// </summary>
        protected Dictionary<HeManholeType, HashSet<string>> m_elementsToDelete;
        /// <summary>
        /// IDs of pipes whose H controller existed before the import and that the import explicitly
        /// marked as having none. The Q controller set below follows the same rule.
        /// </summary>
        protected HashSet<string> m_hControllersToDelete;
        protected HashSet<string> m_qControllersToDelete;

        #endregion

        #region Constructor

        /// <summary>
        /// The structure passed in must contain a "Manhole" element, because its spatial reference
        /// is read here.
        /// </summary>
        protected HeSmartImporter( IFogStructure structure, IAssociationsFactory associationsFactory )
            : base( structure, associationsFactory )
        {
            // Cache entries for pipes are created as HeImportPipeInfo. The direct casts to
            // HeImportPipeInfo elsewhere in this class rely on this factory.
            PipeInfoFactory = new HeImportPipeInfoFactory();
            m_defaultSpatialReference = structure[ "Manhole" ].ESRISpatialReference;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Must be set by the derived class before Init runs, otherwise Init throws. Init binds it
        /// to this importer's Structure.
        /// </summary>
        protected He7StructureAdapterForSmartImporter StructureAdapter { get; set; }

        #endregion

        /// <summary>
        /// Supplies the cache type whose pipe and manhole infos carry the structure and element
        /// flags used throughout this class.
        /// </summary>
        protected override SmartImporterCache InstantiateCache()
        {
            return new He7SmartImporterCache();
        }

        /// <summary>
        /// Lazily creates the reset set on first use, so ResetPipeValues can skip all work when no
        /// pipe was ever added.
        /// </summary>
        protected HashSet<string> PipesToReset
        {
            get { return m_pipesToReset ?? ( m_pipesToReset = new HashSet<string>() ); }
        }

        /// <summary>
        /// The order of the passes matters. Later steps read cache fields and ID sets that earlier
        /// steps write, and the final step reports warnings collected by all of them.
        /// </summary>
        protected override void Import()
        {
            // ConnectionPoint is taken out of m_notImportedTables here, and its table is imported
            // explicitly further down, after the pipe structure types are settled.
            m_notImportedTables.Remove( "ConnectionPoint" );

            base.Import();

            // Rebuilds the shapes of pipes marked Updated from their cached endpoints before any
            // structure processing reads pipe data.
            UpdatePipeGeometries();

            // Must run before connection points and ResetPipeValues, because it fixes each pipe's
            // NewStructureType, fills PipesToReset and queues old structures and controllers for
            // deletion.
            CheckPipeStructures();

            IFogProjectTableImportInfo connectionPointsImportInfo;
            // Connection points are imported only now, because ConnectionPointsCustomAction
            // accepts a row only when its pipe info reports EndsAsOrdinaryPipe, which depends on
            // the structure decisions made above.
            if ( m_sourceTables.TryGetValue( "ConnectionPoint", out connectionPointsImportInfo ) )
            {
                ImportTable( connectionPointsImportInfo );
            }

            // Uses PipesToReset as filled by PipeCustomAction, ValidatePipeStructure and
            // CheckPipeStructures, and writes each pipe's final NewStructureType.
            ResetPipeValues();

            // Warns about, and updates, the Storage, Soakaway and Outlet flags of manholes, and
            // queues manhole elements for deletion in m_elementsToDelete.
            CheckManholeStructures();
            // Deletes everything queued by CheckPipeStructures and CheckManholeStructures, and
            // turns those IDs into common warnings.
            DeleteAllOldStructuresAndElements();

            // Blank street values are turned into nulls first. AddMissingStreets skips only null
            // or empty values, so whitespace-only values would otherwise be inserted as new street
            // IDs.
            DeleteEmptyStreetEntries();
            AddMissingStreets();

            // Group item types are rewritten only after all structure and manhole type decisions
            // are final.
            UpdateNodeGroupItems();
            UpdateEgdeGroupItems();
            
            // Runs last so that warnings raised by every previous pass, including the deletion
            // pass, are included in the messages.
            GenerateCommonWarnings();
        }

        /// <summary>
        /// Prepares a run: the base initialises the import, the adapter is checked and bound to
        /// Structure, and all warning and deletion collections are recreated empty. m_pipesToReset
        /// is not created here, because PipesToReset creates it on demand.
        /// </summary>
        protected override void Init( IFogProjectDataImportDataSource source, IFogProjectDataImportRuntimeParameters parameters, IFogProgressBar trackCancel )
        {
            base.Init( source, parameters, trackCancel );
            // Checked only after base.Init, so a missing adapter fails the import before any of
            // the passes in Import can use it.
            if ( StructureAdapter == null )
            {
                throw new InvalidOperationException( "Structure adapter is not specified" );
            }
            StructureAdapter.Structure = Structure;
            m_commonWarnings = new List<HeImportWarnings>();
            m_idsOfCommonWarnings = new Dictionary<HeImportWarnings, HashSet<string>>();
            m_structuresToDelete = new Dictionary<HePipeStructureType, HashSet<string>>();
            m_elementsToDelete = new Dictionary<HeManholeType, HashSet<string>>();
            m_qControllersToDelete = new HashSet<string>();
            m_hControllersToDelete = new HashSet<string>();
        }

        /// <summary>
        /// Checks a pipe buffer and completes it. It returns false, usually with a warning, when
        /// the row cannot be used. Rows that come from features must carry geometry. Rows without
        /// geometry must reference two manholes that are in the cache, because their shape is built
        /// from those manholes. A structure type that has no source layer, or that changes on an
        /// existing row, is handled here as well.
        /// </summary>
        protected virtual bool PipeCustomAction( IFogElement pipeElement, IFeatureBuffer featureBuffer, IRow externalRow )
        {
            string pipeId = (string)GdbUtils.GetRowValue( featureBuffer, pipeElement.Fields.IDField.ESRIIndex );
            // A pipe without an ID is rejected without a warning.
            if ( string.IsNullOrEmpty( pipeId ) )
            {
                return false;
            }

            string fromManholeId = (string)pipeElement.GetRowValue( featureBuffer, "FromManholeID" );
            string toManholeId = (string)pipeElement.GetRowValue( featureBuffer, "ToManholeID" );

            // A feature source with an empty shape is rejected outright. Only non-feature rows get
            // a shape built from their manholes further down.
            if ( externalRow is IFeature && GeometryUtils.IsNullOrEmpty( ( (IFeature)externalRow ).Shape ) )
            {
                Warnings.Add( String.Format( Resources.PIPE_HAS_NO_GEOMETRY_TEMPLATE, pipeId ) );
                return false;
            }

            // Missing manhole IDs, or manholes not in the cache, are fatal only for non-feature
            // rows, because their geometry has to come from the manholes. Feature rows keep their
            // own shape and only produce a warning.
            if ( string.IsNullOrEmpty( fromManholeId ) || string.IsNullOrEmpty( toManholeId ) ||
                 !Cache.Manholes.ContainsId( fromManholeId ) || !Cache.Manholes.ContainsId( toManholeId ) )
            {
                if ( !( externalRow is IFeature ) )
                {
                    Warnings.Add( String.Format( Resources.ERROR_COULD_NOT_IMPORT_PIPE_WITHOUT_GEOMETRY_NOR_MANHOLES_TEMPLATE, pipeId ) );
                    return false;
                }
                Warnings.Add( String.Format( Resources.WARNING_PIPE_WITH_MISSING_MANHOLE_TEMPLATE, pipeId ) );
            }

            int structureTypeFindex = pipeElement.Fields.FindESRIIndex( "StructureType" );
            // The StructureType value of the buffer is converted to HePipeStructureType, with Pipe
            // as the fallback.
            HePipeStructureType type = (GdbUtils.GetRowValue( featureBuffer, structureTypeFindex )).ToEnum( HePipeStructureType.Pipe );

            // check layer with structure
            if ( type != HePipeStructureType.Pipe )
            {
                // Special processing is needed for pipes turned into structures
                string structureLayerName;
                // The pipe claims to be a structure, but no source table for that structure type
                // is being imported. If the pipe is new to the cache, or was an ordinary pipe
                // before, every field outside He7PipeObject.NotNullifiableProperties is set back
                // to its default and the pipe is stored as an ordinary pipe with a warning. Pipes
                // that were already structures are left unchanged here.
                if ( !IsLayerExists( type, out structureLayerName ) )
                {
                    HeImportPipeInfo pipeInfo = Cache.TryGetPipe( pipeId ) as HeImportPipeInfo;
                    if ( pipeInfo == null || pipeInfo.OriginalStructureType == HePipeStructureType.Pipe )
                    {
                        SetModifyablePipePropertiesToDefault( pipeElement, featureBuffer );
                        pipeElement.SetRowValue( featureBuffer, "StructureType", (short)HePipeStructureType.Pipe );
                        AddCommonWarning( HeImportWarnings.SomePipesDefinedAsStructureWereImportedAsOrdinaryPipes, pipeId );
                    }
                }

                // A buffer whose OID is not -1 is treated here as an existing row that is being
                // updated, so its stored StructureType can be compared with the incoming one.
                if ( ((IRow)featureBuffer).OID != -1 )
                {
                    // check if we should reset something for updating pipes
                    HePipeStructureType newPipeType = ( ( (IRowChanges)featureBuffer ).get_OriginalValue( structureTypeFindex ) ).ToEnum( HePipeStructureType.Pipe );
                    // We should check the type to set features types
                    // and also we should clear values in the structure columns defined in the target
                    // and then set new values if changed is occurred
                    if ( type != newPipeType )
                    {
                        // structure changed, then reset other structure
                        if ( m_transferMode == ImportDataTransferMode.UpdateExisting )
                        {
                            // In UpdateExisting mode a change of structure type is refused and the
                            // row is rejected, with the pipe ID collected under one common
                            // warning.
                            AddCommonWarning( HeImportWarnings.CouldNotAddStructureInUpdateMode, pipeId );
                            return false;
                        }
                        // More flexibe way - add pipe to reseting values cache
                        PipesToReset.Add( pipeId );
                    }
                }
            }

            // set shape from manholes
            if ( !( externalRow is IFeature ) )
            {
                IFogElement manholes = Structure[ "Manhole" ];
                ImportManholeInfo fromManhole = Cache.TryGetManhole( (string)pipeElement.GetRowValue( featureBuffer, "FromManholeID" ) );
                ImportManholeInfo toManhole = Cache.TryGetManhole( (string)pipeElement.GetRowValue( featureBuffer, "ToManholeID" ) );
                // The straight two-point line is built in the Manhole element's spatial reference,
                // because that is the reference of the cached X and Y values, and is then
                // projected into the pipe's reference.
                IPolyline geometry = GeometryUtils.CreatePolyline(
                    new List<IPoint>
                            {
                                GeometryUtils.CreatePoint( fromManhole.X, fromManhole.Y, manholes.ESRISpatialReference ),
                                GeometryUtils.CreatePoint( toManhole.X, toManhole.Y, manholes.ESRISpatialReference )
                            } );
                featureBuffer.Shape = GeometryUtils.Project( geometry, pipeElement.ESRISpatialReference );
            }
            return true;
        }

        /// <summary>
        /// Sets every pipe field to its default value, except the names listed in
        /// He7PipeObject.NotNullifiableProperties. This turns a buffer that carried structure data
        /// back into a plain pipe.
        /// </summary>
        private void SetModifyablePipePropertiesToDefault( IFogElement pipeElement, IFeatureBuffer featureBuffer )
        {
            foreach ( IFogField fogField in pipeElement.Fields )
            {
                string fieldInternalName = fogField.InternalName;
                if ( !He7PipeObject.NotNullifiableProperties.Contains( fieldInternalName ) )
                {
                    pipeElement.SetRowValue( featureBuffer, fieldInternalName, fogField.DefaultValue );
                }
            }
        }

        /// <summary>
        /// Checks a pipe-structure row and gives it a point shape. The structure's Id must match a
        /// pipe in the cache. The pipe info records the structure's type and that a structure was
        /// imported, which CheckPipeStructures reads later. The point is the midpoint of the pipe,
        /// or the midpoint between its two manholes when the pipe has no usable shape.
        /// </summary>
        protected virtual bool ValidatePipeStructure( IFogElement fogElement, IFeatureBuffer featureBuffer, IRow externalRow )
        {
            PipeStructure structure = StructureAdapter.ReadPipeStructure( fogElement, featureBuffer );
            if ( String.IsNullOrEmpty( structure.Id ) )
            {
                // The warning kind is recorded even though there is no usable ID to list.
                AddCommonWarning( HeImportWarnings.CouldNotAddStructureWithoudId, structure.Id );
                return false;
            }

            // A direct cast, so a cached pipe of another info type would throw. Entries created
            // through HeImportPipeInfoFactory satisfy it.
            HeImportPipeInfo pipeInfo = (HeImportPipeInfo)Cache.Pipes.TryGet( structure.Id );
            if ( pipeInfo == null )
            {
                AddCommonWarning( HeImportWarnings.CouldNotAddStructureWithoutPipe, structure.Id );
                return false;
            }

            if ( pipeInfo.OriginalStructureType != structure.Type )
            {
                // The warning is raised only when a pipe that already existed as an ordinary pipe
                // (its Status does not include New) becomes a structure. For new pipes the change
                // is not reported. Either way, the pipe's columns are queued for reset.
                if ( pipeInfo.OriginalStructureType == HePipeStructureType.Pipe &&
                     ( pipeInfo.Status & ObjectImportStatus.New ) != ObjectImportStatus.New )
                {
                    AddCommonWarning( HeImportWarnings.SomePipesWereTurnedToStructure, structure.Id );
                }
                PipesToReset.Add( pipeInfo.ID );
            }
            pipeInfo.NewStructureType = structure.Type;
            pipeInfo.StructureWasImported = true;

            IPoint shapeCenter;
            // Without a copied pipe shape, the manhole midpoint is the only option, and a missing
            // manhole rejects the row.
            if ( GeometryUtils.IsNullOrEmpty( pipeInfo.ShapeCopy ) )
            {
                shapeCenter = GetPipeCenterWithoutPipeGeometry( pipeInfo, fogElement.ESRISpatialReference );
                if ( shapeCenter == null )
                {
                    AddCommonWarning( HeImportWarnings.CouldNotAddStructureWithoudUpperOrLowerManhole, structure.Id );
                    return false;
                }
            }
            else
            {
                // Any exception while reading the midpoint along the pipe shape, for example from
                // the polyline cast, falls back to the manhole midpoint instead of failing the
                // row.
                try
                {
                    shapeCenter = GetPipeCenterFromPipeInfo( pipeInfo, fogElement.ESRISpatialReference );
                }
                catch ( Exception )
                {
                    shapeCenter = GetPipeCenterWithoutPipeGeometry( pipeInfo, fogElement.ESRISpatialReference );
                    if ( shapeCenter == null )
                    {
                        AddCommonWarning( HeImportWarnings.CouldNotAddStructureWithoudUpperOrLowerManhole, structure.Id );
                        return false;
                    }
                }
            }

            featureBuffer.Shape = GeometryUtils.Project( shapeCenter, fogElement.ESRISpatialReference );
            return true;
        }

        /// <summary>
        /// Returns the point halfway along the pipe's length. QueryPoint with 0.5 and asRatio set
        /// to true measures along the line, so for a bent pipe 100 units long the point lies 50
        /// units along the path, not at the average of its endpoints. The point created at 0,0 is
        /// only a container that QueryPoint fills.
        /// </summary>
        private IPoint GetPipeCenterFromPipeInfo( HeImportPipeInfo pipeInfo, ISpatialReference targetSpatialReference )
        {
            IPolyline pipePolyline = (IPolyline)pipeInfo.ShapeCopy;
            IPoint shapeCenter = GeometryUtils.CreatePointAsIs( 0, 0, pipePolyline.SpatialReference );
            pipePolyline.QueryPoint( esriSegmentExtension.esriNoExtension, 0.5, true, shapeCenter );
            return GeometryUtils.Project( shapeCenter, targetSpatialReference );
        }

        /// <summary>
        /// Returns the average of the two manhole coordinates, for example manholes at (10, 20) and
        /// (30, 40) give (20, 30). The point is built in the Manhole element's reference and
        /// projected to the target. Returns null when either manhole is not in the cache.
        /// </summary>
        private IPoint GetPipeCenterWithoutPipeGeometry( HeImportPipeInfo pipeInfo, ISpatialReference targetSpatialReference )
        {
            ImportManholeInfo fromManholeInfo = Cache.TryGetManhole( pipeInfo.FromId );
            ImportManholeInfo toManholeInfo = Cache.TryGetManhole( pipeInfo.ToId );
            if ( fromManholeInfo == null || toManholeInfo == null )
            {
                return null;
            }
            return GeometryUtils.Project( GeometryUtils.CreatePoint(
                ( fromManholeInfo.X + toManholeInfo.X ) / 2.0, // Structure spatial reference
                ( fromManholeInfo.Y + toManholeInfo.Y ) / 2.0,
                Structure[ "Manhole" ].ESRISpatialReference ), targetSpatialReference );
        }

        
        /// <summary>
        /// For each stored pipe with a non-null ID whose cache entry has the Updated flag, replaces
        /// the shape with a straight line from StartX/StartY to EndX/EndY. Any intermediate
        /// vertices of the old shape are dropped. The endpoints are read in the Manhole element's
        /// reference and projected into the pipe's reference.
        /// </summary>
        private void UpdatePipeGeometries()
        {
            // Avoids opening an update cursor over the whole pipe table when no cached pipe
            // carries the Updated flag.
            if ( NeedUpdatePipesGeometries() )
            {
                IFogElement pipe = Structure[ "Pipe" ];
                ISpatialReference structureSR = Structure[ "Manhole" ].ESRISpatialReference;

                IFogField pipeIdField = pipe.Fields.IDField;

                IQueryFilter updateCusorFilter =
                    GdbUtils.CreateQueryFilter( string.Empty, string.Format( "{0} IS NOT NULL", pipeIdField.ESRIName ) );
                using ( FOGCursor cursor = FOGCursor.MakeUpdateCursor( pipe.ESRIFeatureClass, updateCusorFilter ) )
                {
                    foreach ( IFeature feature in cursor.Features )
                    {
                        string pipeId = (string)GdbUtils.GetRowValue( feature, pipeIdField.ESRIIndex );
                        ImportPipeInfo pipeInfo = Cache.TryGetPipe( pipeId );
                        if ( pipeInfo != null && ( pipeInfo.Status & ObjectImportStatus.Updated ) == ObjectImportStatus.Updated )
                        {
                            IPolyline newGeom = GeometryUtils.CreatePolyline( new List<IPoint>
                                                                                  {
                                                                                      GeometryUtils.CreatePoint( pipeInfo.StartX, pipeInfo.StartY, structureSR ),
                                                                                      GeometryUtils.CreatePoint( pipeInfo.EndX, pipeInfo.EndY, structureSR )
                                                                                  } );

                            feature.Shape = GeometryUtils.Project( newGeom, pipe.ESRISpatialReference );
                            // Only rows that were given a new shape are written back, other rows
                            // pass through the cursor unchanged.
                            cursor.UpdateCurrent();
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Writes the adapter's reset values into every stored pipe listed in m_pipesToReset, then
		/// sets StructureType to the pipe's NewStructureType from the cache. StructureType is
		/// written after the reset values, so it ends up as the cached type even if the adapter
		/// also resets that field. Pipes missing from the cache keep whatever the reset values gave
		/// them.
		/// </summary>
		protected void ResetPipeValues()
		{
			// No-op when the set was never created or is empty, so no cursor or filter is built.
			if ( m_pipesToReset == null || m_pipesToReset.Count <= 0 )
				return;
			
			Dictionary<IFogField, object> fieldsToReset =
				GetNecessaryFieldsForResetPipeValues();

			IFogElement pipe = Structure[ "Pipe" ];
			IFogField pipeIdField = pipe.Fields.IDField;
			IFogField structureTypeField = pipe.Fields[ "StructureType" ];

			// The fetched fields are the reset fields plus the ID and StructureType columns, which
			// this loop reads and writes. Distinct prevents a column from being listed twice when
			// the adapter already includes it.
			string fields = FOGCursor.MakeFieldsList(
				fieldsToReset.Keys.Select( fogField => fogField.ESRIName )
					.Concat( new[] { pipeIdField.ESRIName, structureTypeField.ESRIName } ).Distinct().ToArray()
				);

			string filter = string.Format( "{0} IN ({1})", pipeIdField.ESRIName,
				FOGCursor.CreateCommaSeparatedList( m_pipesToReset, true ) );

			IQueryFilter updateCusorFilter = GdbUtils.CreateQueryFilter( fields, filter );
			using ( FOGCursor cursor = pipe.Update( updateCusorFilter ) )
			{
				foreach ( IRow updateRow in cursor.Rows )
				{
					string pipeId =
						(string)GdbUtils.GetRowValue( updateRow, pipeIdField.ESRIIndex );

					foreach ( KeyValuePair<IFogField, object> field in fieldsToReset )
					{
						pipe.SetRowValue( updateRow, field.Key.InternalName, field.Value );
					}
					HeImportPipeInfo pipeInfo = (HeImportPipeInfo)Cache.TryGetPipe( pipeId );
					if ( pipeInfo != null )
					{
						pipe.SetRowValue( updateRow, structureTypeField.InternalName,
							(short)pipeInfo.NewStructureType );
					}
					cursor.UpdateCurrent();
				}
			}
			// The filter is released only after the cursor's using block has ended.
			CommonUtils.ReleaseComObject( updateCusorFilter );
		}

        /// <summary>
        /// The adapter decides which pipe columns count as structure data and which value each
        /// receives. ResetPipeValues writes them as given.
        /// </summary>
        protected Dictionary<IFogField, object> GetNecessaryFieldsForResetPipeValues()
        {
            return StructureAdapter.GetNecessaryFieldsForResetPipeValues();
        }

        /// <summary>
        /// True as soon as one cached pipe has the Updated bit set in its Status flags.
        /// </summary>
        private bool NeedUpdatePipesGeometries()
        {
            return Cache.Pipes.Any( pipe => ( pipe.Status & ObjectImportStatus.Updated ) == ObjectImportStatus.Updated );
        }

        /// <summary>
        /// Fills Length from the geometry only when the source mapping does not supply the Length
        /// column. The pipe element's internal name must be a key of m_sourceTables, because the
        /// indexer is used. A copy of the shape is projected into
        /// Structure.CalculationSpatialReference, so the buffer's own shape stays unprojected, and
        /// the length is in that reference's units. Buffers with no shape are left unchanged.
        /// </summary>
        protected void CalculatePipeLength( IFogElement pipeElement, IFeatureBuffer pipeFeatureBuffer )
        {
            IFogProjectTableImportInfo pipeTableImportInfo = m_sourceTables[pipeElement.InternalName];
            IFogField lengthField = pipeElement.Fields[ "Length" ];

            if ( !pipeTableImportInfo.Map.ContainsKey( lengthField.ESRIName ) )
            {
                IGeometry geometry = pipeFeatureBuffer.Shape;
                if ( geometry != null )
                {
                    IPolyline tempTransformedGeometry = (IPolyline)geometry.CreateCopy();
                    tempTransformedGeometry.Project( Structure.CalculationSpatialReference );
                    pipeElement.SetRowValue( pipeFeatureBuffer, lengthField.InternalName, tempTransformedGeometry.Length );
                }
            }
        }

        /// <summary>
        /// Checks a manhole buffer. It is rejected when the ID is missing, or when a feature source
        /// has an empty shape. For non-feature rows the shape comes from XCoord and YCoord when
        /// both are set. Otherwise an existing shape in the buffer is kept, and only a buffer with
        /// no shape at all is rejected with a warning.
        /// </summary>
        protected virtual bool ManholeCustomAction( IFogElement manholeElement, IFeatureBuffer featureBuffer, IRow externalRow )
        {
            string manholeId = manholeElement.GetRowValue( featureBuffer, "ManholeID" ) as string;
            if ( string.IsNullOrEmpty( manholeId ) )
            {
                return false;
            }

            if ( externalRow is IFeature && GeometryUtils.IsNullOrEmpty( ( (IFeature)externalRow ).Shape ) )
            {
                Warnings.Add( String.Format( Resources.MANHOLE_HAS_NO_GEOMETRY_TEMPLATE, manholeId ) );
                return false;
            }

            if ( !( externalRow is IFeature ) )
            {
                int xcoordFindex = manholeElement.Fields.FindESRIIndex( "XCoord" );
                int ycoordFindex = manholeElement.Fields.FindESRIIndex( "YCoord" );

                object x = GdbUtils.GetRowValue( featureBuffer, xcoordFindex );
                object y = GdbUtils.GetRowValue( featureBuffer, ycoordFindex );

                if ( !CommonUtils.IsNull( x ) && !CommonUtils.IsNull( y ) )
                {
                    // The coordinate values are unboxed directly to double, so they must already
                    // be stored as doubles. They are read in m_defaultSpatialReference and
                    // projected into the manhole element's reference.
                    IPoint newPoint = GeometryUtils.CreatePoint( (double)x, (double)y, m_defaultSpatialReference );
                    featureBuffer.Shape = GeometryUtils.Project( newPoint, manholeElement.ESRISpatialReference );
                }
                else if ( featureBuffer.Shape == null )
                {
                    Warnings.Add( String.Format( Resources.COULD_NOT_ADD_MANHOLE_WITHOUT_COORDINATES, manholeId ) );
                    return false;
                }

            }

            return true;
        }
        /// <summary>
        /// Places a manhole element row (basin, outlet, soakaway or another element) on the point
        /// of the manhole whose ID it carries, and records which element type was imported for that
        /// manhole. A row whose manhole is not in the cache is rejected and listed under one common
        /// warning.
        /// </summary>
        protected virtual bool ManholeElementCustomAction( IFogElement fogElement, IFeatureBuffer featureBuffer, IRow extenrnalRow )
        {
            string idValue = (string)GdbUtils.GetRowValue( featureBuffer, fogElement.Fields.IDField.ESRIIndex );
            ImportManholeInfo manhole = Cache.TryGetManhole( idValue );
            if ( manhole == null )
            {
                AddCommonWarning( HeImportWarnings.CannotImportElementWithoutManhole, idValue );
                return false;
            }

            // The three flags are set so that at most one is true. When several element rows
            // arrive for the same manhole, the last one wins: a Basin row followed by an Outlet
            // row leaves HasImportedOutlet true and HasImportedBasin false. An element with any
            // other name sets all three to false rather than leaving them null.
            if ( fogElement.InternalName == "Basin" )
            {
                manhole.HasImportedBasin = true;
                manhole.HasImportedOutlet = false;
                manhole.HasImportedSoakaway = false;
            }
            else if ( fogElement.InternalName == "Outlet" )
            {
                manhole.HasImportedOutlet = true;
                manhole.HasImportedBasin = false;
                manhole.HasImportedSoakaway = false;
            }
            else if ( fogElement.InternalName == "Soakaway" )
            {
                manhole.HasImportedOutlet = false;
                manhole.HasImportedBasin = false;
                manhole.HasImportedSoakaway = true;
            }
            else
            {
                manhole.HasImportedOutlet = false;
                manhole.HasImportedBasin = false;
                manhole.HasImportedSoakaway = false;
            }

            // The point is built from the cached manhole coordinates in the Manhole element's
            // reference, so the element always sits exactly on its manhole, whatever geometry the
            // source row carried.
            IFogElement manholes = Structure[ "Manhole" ];
            IPoint newPoint = GeometryUtils.CreatePoint( manhole.X, manhole.Y, manholes.ESRISpatialReference );
            featureBuffer.Shape = GeometryUtils.Project( newPoint, fogElement.ESRISpatialReference );
            return true;
        }

        /// <summary>
        /// Warnings are raised from the cache flags before UpdateManholesTypes changes the stored
        /// Storage, Soakaway and Outlet columns.
        /// </summary>
        protected void CheckManholeStructures()
        {
            AddManholeWarnings();
            UpdateManholesTypes();
        }

		/// <summary>
		/// Brings the stored Storage, Soakaway and Outlet flags in line with the imported elements.
		/// The Storage column is the one that corresponds to basins. In this class the HasImported
		/// flags become non-null only in ManholeElementCustomAction, so null means the import said
		/// nothing about that element and leaves it untouched.
		/// </summary>
		private void UpdateManholesTypes()
		{
			IFogElement inspectionElement = Structure[ "Manhole" ];
			IFogField idField = inspectionElement.Fields.IDField;

			// Tests whether the Manhole table itself is among the source tables. Only then are
			// existing elements that the import now marks as absent removed.
			bool isStructureTableImported = m_sourceTables.ContainsKey( "Manhole" );

			IQueryFilter cursorFilter =
				GdbUtils.CreateQueryFilter(
					FogQueryConstructor.MakeFieldsList( inspectionElement, true, false, new[] { idField.InternalName, "Storage", "Soakaway", "Outlet" } ),
					FogQueryConstructor.FieldIsNotNull( idField.ESRIName )
					);

			using ( FOGCursor cursor = FOGCursor.MakeUpdateCursor( inspectionElement.ESRIFeatureClass, cursorFilter ) )
			{
				foreach ( IFeature feature in cursor.Features )
				{
					string manholeId = inspectionElement.GetRowValue<string>( feature, idField.InternalName );

					// Rows with an empty ID cannot be matched to a cache entry and are skipped.
					if ( string.IsNullOrEmpty( manholeId ) )
					{
						continue;
					}
					bool hasChanges = false;
					ImportManholeInfo manhole = Cache.TryGetManhole( manholeId );

					if ( manhole != null )
					{
						// Outside UpdateExisting mode, a flag is set to true when the import added
						// an element that the manhole did not have before. It is written only if
						// the column is not already true, so unchanged rows are not updated.
						if ( m_transferMode != ImportDataTransferMode.UpdateExisting )
						{
							if ( manhole.HasImportedBasin.HasValue)
							{
								if ( !manhole.HasBasinBefore )
								{
									if ( manhole.HasImportedBasin.Value )
									{
										if ( inspectionElement.GetNullableRowValue<bool>( feature, "Storage" ) != true )
										{
											inspectionElement.SetRowValue( feature, "Storage", true );
											hasChanges = true;
										}
									}
								}
							}
							if ( manhole.HasImportedSoakaway.HasValue)
							{
								if ( !manhole.HasSoakawayBefore )
								{
									if ( manhole.HasImportedSoakaway.Value )
									{
										if ( inspectionElement.GetNullableRowValue<bool>( feature, "Soakaway" ) != true )
										{
											inspectionElement.SetRowValue( feature, "Soakaway", true );
											hasChanges = true;
										}
									}
								}
							}
							if ( manhole.HasImportedOutlet.HasValue)
							{
								if ( !manhole.HasOutletBefore )
								{
									if ( manhole.HasImportedOutlet.Value )
									{
										if ( inspectionElement.GetNullableRowValue<bool>( feature, "Outlet" ) != true )
										{
											inspectionElement.SetRowValue( feature, "Outlet", true );
											hasChanges = true;
										}
									}
								}
							}
							// A manhole flagged Updated that gained an element is reported as
							// turned into a structure, and its ID is listed.
							if ( manhole.Updated && hasChanges )
							{
								AddCommonWarning( HeImportWarnings.SomeManholesWereTurnedToStructure, manhole.ID );
							}
						}
						// Outside AddNew mode, and only when the Manhole table is imported, an
						// element that existed before and whose HasImported flag is explicitly
						// false has its flag cleared and its manhole ID queued in
						// m_elementsToDelete under that element type.
						if ( m_transferMode != ImportDataTransferMode.AddNew && isStructureTableImported )
						{
							bool somethingChanged = false;
							if ( manhole.HasBasinBefore )
							{
								if ( manhole.HasImportedBasin.HasValue )
								{
									if ( !manhole.HasImportedBasin.Value )
									{
										HashSet<string> manholesWithDeletedBasins;
										if ( !m_elementsToDelete.TryGetValue( HeManholeType.Basin, out manholesWithDeletedBasins ) )
										{
											// The set for each element type is created only when
											// the first ID for it arrives, so m_elementsToDelete
											// holds only types with at least one ID.
											m_elementsToDelete[ HeManholeType.Basin ] = ( manholesWithDeletedBasins = new HashSet<string>() );
										}
										manholesWithDeletedBasins.Add( manholeId );
										inspectionElement.SetRowValue( feature, "Storage", false );
										somethingChanged = true;
									}
								}
							}
							if ( manhole.HasSoakawayBefore )
							{
								if ( manhole.HasImportedSoakaway.HasValue )
								{
									if ( !manhole.HasImportedSoakaway.Value )
									{
										HashSet<string> manholesWithDeletedSoakaways;
										if ( !m_elementsToDelete.TryGetValue( HeManholeType.Soakaway, out manholesWithDeletedSoakaways ) )
										{
											m_elementsToDelete[ HeManholeType.Soakaway ] = ( manholesWithDeletedSoakaways = new HashSet<string>() );
										}
										manholesWithDeletedSoakaways.Add( manholeId );
										inspectionElement.SetRowValue( feature, "Soakaway", false );
										somethingChanged = true;
										if ( manhole.ShouldHasSoakaway )
										{
											AddCommonWarning( HeImportWarnings.SomeManholesDefinedAsStructureWereImportedAsOrdinaryManholes, manhole.ID );
										}
									}
								}
							}
							if ( manhole.HasOutletBefore )
							{
								if ( manhole.HasImportedOutlet.HasValue )
								{
									if ( !manhole.HasImportedOutlet.Value )
									{
										HashSet<string> manholesWithDeletedOutlets;
										if ( !m_elementsToDelete.TryGetValue( HeManholeType.Outlet, out manholesWithDeletedOutlets ) )
										{
											m_elementsToDelete[ HeManholeType.Outlet ] = ( manholesWithDeletedOutlets = new HashSet<string>() );
										}
										manholesWithDeletedOutlets.Add( manholeId );
										inspectionElement.SetRowValue( feature, "Outlet", false );
										somethingChanged = true;
										if ( manhole.ShouldHasOutlet )
										{
											AddCommonWarning( HeImportWarnings.SomeManholesDefinedAsStructureWereImportedAsOrdinaryManholes, manhole.ID );
										}
									}
								}
							}
							// The ShouldHas checks add the same warning for manholes expected to
							// carry an element that was explicitly imported as absent, whether or
							// not they had it before.
							if ( manhole.ShouldHasBasin )
							{
								if ( manhole.HasImportedBasin.HasValue )
								{
									if ( !manhole.HasImportedBasin.Value )
									{
										AddCommonWarning( HeImportWarnings.SomeManholesDefinedAsStructureWereImportedAsOrdinaryManholes, manhole.ID );
									}
								}
							}
							if ( manhole.ShouldHasOutlet )
							{
								if ( manhole.HasImportedOutlet.HasValue )
								{
									if ( !manhole.HasImportedOutlet.Value )
									{
										AddCommonWarning( HeImportWarnings.SomeManholesDefinedAsStructureWereImportedAsOrdinaryManholes, manhole.ID );
									}
								}
							}
							if ( manhole.ShouldHasSoakaway )
							{
								if ( manhole.HasImportedSoakaway.HasValue )
								{
									if ( !manhole.HasImportedSoakaway.Value )
									{
										AddCommonWarning( HeImportWarnings.SomeManholesDefinedAsStructureWereImportedAsOrdinaryManholes, manhole.ID );
									}
								}
							}
							hasChanges = hasChanges || somethingChanged;
						}
						// The row is written once, after both blocks, if either of them changed a
						// column.
						if ( hasChanges )
						{
							cursor.UpdateCurrent();
						}
					}
				}
			}
		}

        /// <summary>
        /// Only in UpdateExisting mode, and only for an element type whose own table is imported,
        /// looks for a manhole that should carry an element, was explicitly imported without it and
        /// did not have it before. Each check returns at the first match, so this warning lists at
        /// most one manhole ID.
        /// </summary>
        private void AddManholeWarnings()
        {
            bool isBasinTableImported = m_sourceTables.ContainsKey( "Basin" );
            bool isSoakawayTableImported = m_sourceTables.ContainsKey( "Soakaway" );
            bool isOutletTableImported = m_sourceTables.ContainsKey( "Outlet" );

            if ( m_transferMode == ImportDataTransferMode.UpdateExisting )
            {
                foreach ( ImportManholeInfo manhole in Cache.Manholes )
                {
                    if ( ( manhole.ShouldHasBasin && manhole.HasImportedBasin.HasValue && !manhole.HasImportedBasin.Value && !manhole.HasBasinBefore ) &&
                        isBasinTableImported )
                    {
                        AddCommonWarning( HeImportWarnings.CouldNotAddManholeElementInUpdateMode, manhole.ID );
                        return;
                    }
                    if ( ( manhole.ShouldHasSoakaway && manhole.HasImportedSoakaway.HasValue && !manhole.HasImportedSoakaway.Value && !manhole.HasSoakawayBefore ) &&
                         isSoakawayTableImported )
                    {
                        AddCommonWarning( HeImportWarnings.CouldNotAddManholeElementInUpdateMode, manhole.ID );
                        return;
                    }
                    if ( ( manhole.ShouldHasOutlet && manhole.HasImportedOutlet.HasValue && !manhole.HasImportedOutlet.Value && !manhole.HasOutletBefore ) &&
                         isOutletTableImported )
                    {
                        AddCommonWarning( HeImportWarnings.CouldNotAddManholeElementInUpdateMode, manhole.ID );
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Accepts a connection point only when its ID matches a cached pipe whose
        /// EndsAsOrdinaryPipe is true. Unknown IDs are refused. The cast expects the cached pipe to
        /// be an HeImportPipeInfo.
        /// </summary>
        protected bool ConnectionPointsCustomAction( IFogElement fogElement, IFeatureBuffer featureBuffer )
        {
            string id = (string)fogElement.GetRowValue( featureBuffer, fogElement.Fields.IDFieldName );
            HeImportPipeInfo pipeInfo = (HeImportPipeInfo)Cache.TryGetPipe( id );
            return pipeInfo != null && pipeInfo.EndsAsOrdinaryPipe;
        }

        /// <summary>
        /// Runs the base finalisation first, then drops the reset set, so a later run starts
        /// without stale pipe IDs.
        /// </summary>
        protected override void FinalizeImport()
        {
            base.FinalizeImport();
            m_pipesToReset = null;
        }

        /// <summary>
        /// Records a warning kind once, in the order of first use, and adds the ID to that kind's
        /// set, so repeated IDs are listed once. A null ID still registers the kind with an empty
        /// set, and its message then carries no ID list.
        /// </summary>
        protected void AddCommonWarning( HeImportWarnings warning, string id )
        {
            if ( !m_commonWarnings.Contains( warning ) )
            {
                m_commonWarnings.Add( warning );
            }

            if ( !m_idsOfCommonWarnings.ContainsKey( warning ) )
            {
                m_idsOfCommonWarnings[ warning ] = new HashSet<string>();
            }

            if ( id == null )
            {
                return;
            }

            m_idsOfCommonWarnings[ warning ].Add( id );
        }

        /// <summary>
        /// The adapter looks up the layer that holds the given structure type among the source
        /// tables. A null or empty name means no such layer is being imported.
        /// </summary>
        protected bool IsLayerExists( HePipeStructureType structureType, out string layerName )
        {
            layerName = StructureAdapter.GetLayerNameIfExists( structureType, m_sourceTables );
            return !String.IsNullOrEmpty( layerName );
        }

        /// <summary>
        /// Settles each cached pipe's final structure type and queues deletions. A pipe counts as a
        /// former structure whose type changed only when its original type is not Pipe and its
        /// NewStructureType has a numeric value other than 0. Pipes that were switched to ordinary
        /// pipes here have their type columns cleared at once with a bulk update. Pipes that keep
        /// their old structure are added to PipesToReset instead, for ResetPipeValues.
        /// </summary>
        private void CheckPipeStructures()
        {
            // This local list is separate from the PipesToReset property. Pipes in it are cleared
            // to ordinary pipes by the bulk update at the end of this method.
            List<string> pipesToReset = new List<string>();

            bool isAddMode = m_transferMode == ImportDataTransferMode.AddNew;
            bool isStructureTableImported = m_sourceTables.ContainsKey( "Pipe" );

            foreach ( HeImportPipeInfo pipeInfo in Cache.Pipes )
            {
                // For structures that were turned to ordinary pipes we should clear:
                //      - structures in new pipe
                // Also we have to drop entries in altered tables.
                // For structures that were turned from ordinary pipes:
                //      - drop if structure table is imported in "update"/"import as new" mode
                //      - show warning in other modes
                if ( pipeInfo.OriginalStructureType != pipeInfo.NewStructureType && // We changed a structure
                     pipeInfo.OriginalStructureType != HePipeStructureType.Pipe && // It was a structure before
                     (short)pipeInfo.NewStructureType != default( short ) ) // A new type has been set
                {
                    // either a structure was imported here, or the structure table is imported and not in add mode
                    if ( pipeInfo.StructureWasImported || ( isStructureTableImported && !isAddMode ) )
                    {
                        HePipeStructureType oldStructureType = pipeInfo.OriginalStructureType;

                        HashSet<string> structuresToDelete;
                        if ( !m_structuresToDelete.TryGetValue( oldStructureType, out structuresToDelete ) )
                        {
                            m_structuresToDelete[ oldStructureType ] = ( structuresToDelete = new HashSet<string>() );
                        }

                        structuresToDelete.Add( pipeInfo.ID );

                        // When no structure row was imported, the change came from the Pipe table
                        // alone, so the pipe becomes an ordinary pipe and its type columns are
                        // cleared below.
                        if ( !pipeInfo.StructureWasImported )
                        {
                            pipesToReset.Add( pipeInfo.ID );
                            pipeInfo.NewStructureType = HePipeStructureType.Pipe;
                        }
                    }
                        // otherwise use old structure
                    else
                    {
                        // The incoming type is discarded and the original structure type is
                        // restored. The pipe's columns are then rewritten by ResetPipeValues.
                        pipeInfo.NewStructureType = pipeInfo.OriginalStructureType;
                        PipesToReset.Add( pipeInfo.ID );
                    }
                }

                // A controller is queued for deletion only when it existed before and the import
                // explicitly marked it as absent. A null value leaves it alone.
                if ( pipeInfo.HasHControllerBefore )
                {
                    if ( pipeInfo.HasImportedHController.HasValue )
                    {
                        if ( !pipeInfo.HasImportedHController.Value )
                        {
                            m_hControllersToDelete.Add( pipeInfo.ID );
                        }
                    }
                }
                if ( pipeInfo.HasQControllerBefore )
                {
                    if ( pipeInfo.HasImportedQController.HasValue )
                    {
                        if ( !pipeInfo.HasImportedQController.Value )
                        {
                            m_qControllersToDelete.Add( pipeInfo.ID );
                        }
                    }
                }
            }
            // reset pipes to ordinary - clear their type fields
            if ( pipesToReset.Count > 0 )
            {
                IFogElement pipe = Structure["Pipe"];
                IFogField structureTypeField = pipe.Fields[ "StructureType" ];
                IFogField isFromStructureField = pipe.Fields[ "FromStatus" ];
                IFogField isToStructureField = pipe.Fields[ "ToStatus" ];

                IQueryFilter updateFilter = null;
                try
                {
                    // Only rows whose ID is in the local list match the filter. UpdateSearchedRows
                    // writes the three values of the buffer into every matching row without
                    // opening a cursor.
                    updateFilter = GdbUtils.CreateQueryFilter(
                        FOGCursor.MakeFieldsList( isFromStructureField.ESRIName, isToStructureField.ESRIName, structureTypeField.ESRIName ),
                        string.Format( "{0} IN ({1})", pipe.Fields.IDField.ESRIName, FOGCursor.CreateCommaSeparatedList( pipesToReset, true ) )
                        );

                    // Update the rows without a cursor
                    IRowBuffer updateBuffer = pipe.ESRITable.CreateRowBuffer();
                    // FromStatus and ToStatus are set to false and StructureType to Pipe, which
                    // marks the pipe and both of its ends as ordinary.
                    updateBuffer.set_Value( isFromStructureField.ESRIIndex, false );
                    updateBuffer.set_Value( isToStructureField.ESRIIndex, false );
                    updateBuffer.set_Value( structureTypeField.ESRIIndex, HePipeStructureType.Pipe );
                    pipe.ESRITable.UpdateSearchedRows( updateFilter, updateBuffer );
                }
                finally
                {
                    // Runs even if building the filter or the update throws. The filter may still
                    // be null here when CreateQueryFilter itself failed.
                    CommonUtils.ReleaseComObject( updateFilter );
                }
            }
        }

        /// <summary>
        /// Writes one message per recorded warning kind, in first-seen order, followed by that
        /// kind's ID list. A kind with no case in the switch writes nothing. Both collections are
        /// cleared afterwards, so calling it again adds nothing until new warnings are recorded.
        /// </summary>
        private void GenerateCommonWarnings()
        {
            foreach ( HeImportWarnings warning in m_commonWarnings )
            {
                switch ( warning )
                {
                    case HeImportWarnings.CouldNotAddStructureInUpdateMode:
                        Warnings.Add( Resources.WARNING_COULD_NOT_ADD_STRUCTURE_IN_UPDATE_MODE +
                                      CreateIdListForMessage( warning ) );
                        break;
                    case HeImportWarnings.SomePipesDefinedAsStructureWereImportedAsOrdinaryPipes:
                        Warnings.Add( Resources.SOME_PIPES_SHOULD_CONTAIN_STRUCTURE +
                                      CreateIdListForMessage( warning ) );
                        break;
                    case HeImportWarnings.SomePipesWereTurnedToStructure:
                        Warnings.Add( Resources.WARNING_SOME_PIPES_WERE_TURNED_TO_STRUCTURE +
                                      CreateIdListForMessage( warning ) );
                        break;
                    case HeImportWarnings.SomeManholesWereTurnedToStructure:
                        Warnings.Add( Resources.WARNING_SOME_MANHOLES_WERE_TURNED_TO_STRUCTURE +
                                      CreateIdListForMessage( warning ) );
                        break;
                    case HeImportWarnings.SomeStructuresWereChangedToOrdinaryPipe:
                        Warnings.Add( Resources.WARNING_SOME_STRUCTURES_WERE_TURENED_TO_ORDINARY_PIPE +
                                      CreateIdListForMessage( warning ) );
                        break;
                    case HeImportWarnings.SomeStructuresWereChangedToOrdinaryManholes:
                        Warnings.Add( Resources.WARNING_SOME_STRUCTURES_WERE_TURNED_TO_ORDINARY_MANHOLES +
                                      CreateIdListForMessage( warning ) );
                        break;
                    case HeImportWarnings.CouldNotAddManholeElementInUpdateMode:
                        Warnings.Add( Resources.WARNING_CANNOT_IMPORT_MANHOLE_STRUCTURES_UPDATE_MODE +
                                      CreateIdListForMessage( warning ) );
                        break;
                    case HeImportWarnings.SomeManholeElementsWereRemoved:
                        Warnings.Add( Resources.WARNING_SOME_MANHOLE_ELEMENTS_WERE_REMOVED +
                                      CreateIdListForMessage( warning ) );
                        break;
                    case HeImportWarnings.CannotImportElementWithoutManhole:
                        Warnings.Add( Resources.WARNING_CANNOT_IMPORT_ELEMENT_WITHOUT_MANHOLE +
                                      CreateIdListForMessage( warning ) );
                        break;
                    case HeImportWarnings.CouldNotAddStructureWithoutPipe:
                        Warnings.Add( Resources.WARNING_COULD_NOT_ADD_STRUCTURE_WITHOUT_PIPE +
                                      CreateIdListForMessage( warning ) );
                        break;
                    case HeImportWarnings.CouldNotAddStructureWithoudUpperOrLowerManhole:
                        Warnings.Add( Resources.WARNING_COULD_NOT_ADD_PIPE_STRUCTURE_WITHOUT_UPPER_OR_LOWER_MANHOLE +
                                      CreateIdListForMessage( warning ) );
                        break;
                    case HeImportWarnings.CouldNotAddStructureWithoudId:
                        Warnings.Add( Resources.WARNING_COULD_NOT_ADD_STRUCTURE_WITHOUT_ID +
                                      CreateIdListForMessage( warning ) );
                        break;
                    case HeImportWarnings.SomeManholesDefinedAsStructureWereImportedAsOrdinaryManholes:
                        Warnings.Add( Resources.SOME_MANHOLES_SHOULD_CONTAIN_STRUCTURE +
                                      CreateIdListForMessage( warning ) );
                        break;
                }
            }

            m_commonWarnings.Clear();
            m_idsOfCommonWarnings.Clear();
        }

        /// <summary>
        /// Builds the suffix of a warning message. It is empty when the kind has no IDs. Otherwise
        /// it is a colon, a line break and up to five IDs joined by ", ". For seven IDs, five are
        /// shown and AND_FURTHER_OBJECTS_TEMPLATE is formatted with 2 on a new line. IDs are listed
        /// in the set's enumeration order, not sorted.
        /// </summary>
        private string CreateIdListForMessage( HeImportWarnings warningType )
        {
            if ( !m_idsOfCommonWarnings.ContainsKey( warningType ) )
            {
                return string.Empty;
            }

            HashSet<string> idsList = m_idsOfCommonWarnings[ warningType ];

            if ( idsList.Count == 0 )
            {
                return string.Empty;
            }

            string result = ":";

            result += Environment.NewLine;

            int shownIdsCount = Math.Min( 5, idsList.Count );

            for ( int i = 0; i < shownIdsCount; i++ )
            {
                if ( i == 0 )
                {
                    result += idsList.ElementAt( 0 );
                }
                else
                {
                    result += ", " + idsList.ElementAt( i );
                }
            }

            // We show only several ids for each warning type
            if ( idsList.Count > 5 )
            {
                int rest = idsList.Count - 5;
                result += Environment.NewLine;
                result += string.Format( Resources.AND_FURTHER_OBJECTS_TEMPLATE, rest );
            }

            return result;
        }

        /// <summary>
        /// Has the adapter delete the queued pipe structures and controllers, reports every deleted
        /// ID, and clears the queues. It then deletes the queued manhole elements and reports them
        /// under their own warning kind. Removed controllers are reported under the same warning as
        /// structures that became ordinary pipes.
        /// </summary>
        private void DeleteAllOldStructuresAndElements()
        {
            DeletePipeStructures();
            DeleteHControllers();
            DeleteQControllers();

            // Reporting and clearing happen only after all three deletions, so each queue still
            // holds its IDs when they are turned into warnings.
            if ( m_structuresToDelete.Count > 0 || m_hControllersToDelete.Count > 0 || m_qControllersToDelete.Count > 0 )
            {
                foreach ( HashSet<string> idHashList in m_structuresToDelete.Values )
                {
                    foreach ( string id in idHashList )
                    {
                        AddCommonWarning( HeImportWarnings.SomeStructuresWereChangedToOrdinaryPipe, id );
                    }
                }
                foreach ( string id in m_hControllersToDelete )
                {
                    AddCommonWarning( HeImportWarnings.SomeStructuresWereChangedToOrdinaryPipe, id );
                }
                foreach ( string id in m_qControllersToDelete )
                {
                    AddCommonWarning( HeImportWarnings.SomeStructuresWereChangedToOrdinaryPipe, id );
                }
                m_structuresToDelete.Clear();
                m_hControllersToDelete.Clear();
                m_qControllersToDelete.Clear();
            }

            DeleteManholeStructures();
            foreach ( HashSet<string> idHashList in m_elementsToDelete.Values )
            {
                foreach ( string id in idHashList )
                {
                    AddCommonWarning( HeImportWarnings.SomeStructuresWereChangedToOrdinaryManholes, id );
                }
            }
            // The manhole element IDs are reported in the loop above, after the adapter has
            // deleted them, and are then cleared.
            if ( m_elementsToDelete.Count > 0 )
            {
                m_elementsToDelete.Clear();
            }
        }

        private void DeleteManholeStructures()
        {
            StructureAdapter.DeleteManholeStructures( m_elementsToDelete );
        }

        private void DeletePipeStructures()
        {
            StructureAdapter.DeletePipeStructures( m_structuresToDelete );
        }

        private void DeleteQControllers()
        {
            StructureAdapter.DeleteQControllers( m_qControllersToDelete );
        }

        private void DeleteHControllers()
        {
            StructureAdapter.DeleteHControllers( m_hControllersToDelete );
        }

        /// <summary>
        /// Cleans the Street column of the three element types that AddMissingStreets scans.
        /// </summary>
        private void DeleteEmptyStreetEntries()
        {
            DeleteEmptyStreetEntriesForElement( "Manhole", "Street" );
            DeleteEmptyStreetEntriesForElement( "Pipe", "Street" );
            DeleteEmptyStreetEntriesForElement( "PointSource", "Street" );
        }

        /// <summary>
        /// Visits rows whose street column is not null and sets it to null when the value is empty
        /// or whitespace. Every visited row is written back, including rows whose value was not
        /// changed.
        /// </summary>
        private void DeleteEmptyStreetEntriesForElement( string elementName, string streetFieldName )
        {
            IFogElement element = Structure[ elementName ];

            string fields =
                FogQueryConstructor.MakeFieldsList( element, false, false, new[] { streetFieldName } );

            string filter =
                FogQueryConstructor.FieldIsNotNull( element, streetFieldName );

            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter( fields, filter );

            using ( FOGCursor cursor = FOGCursor.MakeUpdateCursor( element.ESRIFeatureClass, queryFilter ) )
            {
                foreach ( IRow row in cursor.Rows )
                {
                    if ( String.IsNullOrWhiteSpace( element.GetRowValue<string>( row, streetFieldName ) ) )
                    {
                        element.SetRowValue( row, streetFieldName, null );
                    }
                    cursor.UpdateCurrent();
                }
            }
        }

        /// <summary>
        /// Adds a Streets row, with only StreetID set, for each street value used by pipes,
        /// manholes or point sources that is not yet a StreetID. For example, with existing street
        /// A, pipes using A and B and manholes using B and C, rows for B and C are inserted. The
        /// union removes duplicates across the three element types.
        /// </summary>
        private void AddMissingStreets()
        {
            HashSet<string> allStreetIds = SearchElementForStreets( "Streets", "StreetID", null );

            HashSet<string> otherStreetIds = SearchElementForStreets( "Pipe", "Street", allStreetIds );
            HashSet<string> streetsFromManholes = SearchElementForStreets( "Manhole", "Street", allStreetIds );
            HashSet<string> streetsFromPointSources = SearchElementForStreets( "PointSource", "Street", allStreetIds );

            otherStreetIds.UnionWith( streetsFromManholes );
            otherStreetIds.UnionWith( streetsFromPointSources );

            IFogElement streets = Structure[ "Streets" ];

            using ( FOGCursor cursor = FOGCursor.MakeInsertCursor( streets.ESRITable, true ) )
            {
                foreach ( string streetId in otherStreetIds )
                {
                    IRowBuffer row = streets.ESRITable.CreateRowBuffer();
                    streets.SetRowValue( row, "StreetID", streetId );
                    cursor.InsertRow( row );
                }
            }
        }

        /// <summary>
        /// For each cached manhole, compares its element type before the import with the one after
        /// it. Both use the priority Basin, then Outlet, then Soakaway, and a null imported flag
        /// counts as false. For each manhole whose type changed, GroupFeatures rows with that
        /// ElementId and one of the four node element types get ElementType rewritten to the new
        /// type's DBName.
        /// </summary>
        private void UpdateNodeGroupItems()
        {
            Dictionary<string, LocalManholeStructureType> elementIdToType =
                new Dictionary<string, LocalManholeStructureType>();

            foreach ( ImportManholeInfo importManholeInfo in Cache.Manholes )
            {
                LocalManholeStructureType originalManholeType = LocalManholeStructureType.Manhole;

                if ( importManholeInfo.HasBasinBefore )
                {
                    originalManholeType = LocalManholeStructureType.Basin;
                }
                else if ( importManholeInfo.HasOutletBefore )
                {
                    originalManholeType = LocalManholeStructureType.Outlet;
                }
                else if ( importManholeInfo.HasSoakawayBefore )
                {
                    originalManholeType = LocalManholeStructureType.Soakaway;
                }

                LocalManholeStructureType newManholeType = LocalManholeStructureType.Manhole;

                if ( importManholeInfo.HasImportedBasin.GetValueOrDefault() )
                {
                    newManholeType = LocalManholeStructureType.Basin;
                }
                else if ( importManholeInfo.HasImportedOutlet.GetValueOrDefault() )
                {
                    newManholeType = LocalManholeStructureType.Outlet;
                }
                else if ( importManholeInfo.HasImportedSoakaway.GetValueOrDefault() )
                {
                    newManholeType = LocalManholeStructureType.Soakaway;
                }


                if ( newManholeType != originalManholeType )
                {
                    elementIdToType.Add( importManholeInfo.ID, newManholeType );
                }
            }

            // Skips the GroupFeatures query when no manhole changed type.
            if ( !elementIdToType.Any() )
            {
                return;
            }

            IFogElement groupFeatures = Structure[ "GroupFeatures" ];

            string idFilter = FogQueryConstructor.IdFieldInList(
                groupFeatures,
                "ElementId",
                elementIdToType.Keys
                );

            // Restricting ElementType to node elements prevents a pipe with the same ID string
            // from having its group entry changed here.
            string typeFilter = FogQueryConstructor.IdFieldInList(
                groupFeatures,
                "ElementType",
                new[]
                    {
                        Structure[ "Manhole" ].DBName,
                        Structure[ "Basin" ].DBName,
                        Structure[ "Outlet" ].DBName,
                        Structure[ "Soakaway" ].DBName
                    }
                );

            string filter = FogQueryConstructor.And( idFilter, typeFilter );

            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter( string.Empty, filter );

            using ( FOGCursor cursor = FOGCursor.MakeUpdateCursor( groupFeatures.ESRITable, queryFilter ) )
            {
                foreach ( IRow row in cursor.Rows )
                {
                    string id = groupFeatures.GetRowValue<string>( row, "ElementId" );
                    // Every row passed the filter on ElementId, so its ID is a key of the map.
                    LocalManholeStructureType manholeStructureType = elementIdToType[ id ];

                    string typeString;
                    switch ( manholeStructureType )
                    {
                        case LocalManholeStructureType.Basin:
                            typeString = Structure[ "Basin" ].DBName;
                            break;
                        case LocalManholeStructureType.Outlet:
                            typeString = Structure[ "Outlet" ].DBName;
                            break;
                        case LocalManholeStructureType.Soakaway:
                            typeString = Structure[ "Soakaway" ].DBName;
                            break;
                        default:
                            typeString = Structure[ "Manhole" ].DBName;
                            break;
                    }

                    groupFeatures.SetRowValue( row, "ElementType", typeString );
                    cursor.UpdateCurrent();
                }
            }
        }

        /// <summary>
        /// Does the same for pipes. The type before the import comes from the original structure
        /// type and the controllers it had, and the type after it from the new structure type and
        /// the imported controller flags (null counts as false). GroupFeatures rows of changed
        /// pipes, limited to edge element types, get ElementType rewritten to the new type's
        /// DBName.
        /// </summary>
        private void UpdateEgdeGroupItems()
        {
            Dictionary<string, LocalPipeStructureType> elementIdToType =
                new Dictionary<string, LocalPipeStructureType>();

            foreach ( HeImportPipeInfo importPipeInfo in Cache.Pipes )
            {
                LocalPipeStructureType originalPipeType = GetLocalPipeStructureType( importPipeInfo.OriginalStructureType,
                    importPipeInfo.HasQControllerBefore,
                    importPipeInfo.HasHControllerBefore );

                LocalPipeStructureType newPipeType = GetLocalPipeStructureType( importPipeInfo.NewStructureType,
                    importPipeInfo.HasImportedQController.GetValueOrDefault(),
                    importPipeInfo.HasImportedHController.GetValueOrDefault() );

                if ( newPipeType != originalPipeType )
                {
                    elementIdToType.Add( importPipeInfo.ID, newPipeType );
                }
            }

            if ( !elementIdToType.Any() )
            {
                return;
            }

            IFogElement groupFeatures = Structure[ "GroupFeatures" ];

            string idFilter = FogQueryConstructor.IdFieldInList(
                groupFeatures,
                "ElementId",
                elementIdToType.Keys
                );

            // The list covers pipes, every pipe structure type and both controller types, so a
            // pipe's group entry is found whichever of these types it was stored under.
            string typeFilter = FogQueryConstructor.IdFieldInList(
                groupFeatures,
                "ElementType",
                new[]
                    {
                        Structure[ "Pipe" ].DBName,
                        Structure[ "Weir" ].DBName,
                        Structure[ "Pump" ].DBName,
                        Structure[ "Orifice" ].DBName,
                        Structure[ "Valve" ].DBName,
                        Structure[ "Throttle" ].DBName,
                        Structure[ "QController" ].DBName,
                        Structure[ "HController" ].DBName,
                    }
                );

            string filter = FogQueryConstructor.And( idFilter, typeFilter );

            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter( string.Empty, filter );

            using ( FOGCursor cursor = FOGCursor.MakeUpdateCursor( groupFeatures.ESRITable, queryFilter ) )
            {
                foreach ( IRow row in cursor.Rows )
                {
                    string id = groupFeatures.GetRowValue<string>( row, "ElementId" );
                    LocalPipeStructureType pipeStructureType = elementIdToType[ id ];

                    string typeString;
                    switch ( pipeStructureType )
                    {
                        case LocalPipeStructureType.Weir:
                            typeString = Structure[ "Weir" ].DBName;
                            break;
                        case LocalPipeStructureType.Pump:
                            typeString = Structure[ "Pump" ].DBName;
                            break;
                        case LocalPipeStructureType.Orifice:
                            typeString = Structure[ "Orifice" ].DBName;
                            break;
                        case LocalPipeStructureType.Valve:
                            typeString = Structure[ "Valve" ].DBName;
                            break;
                        case LocalPipeStructureType.Throttle:
                            typeString = Structure[ "Throttle" ].DBName;
                            break;
                        case LocalPipeStructureType.QController:
                            typeString = Structure[ "QController" ].DBName;
                            break;
                        case LocalPipeStructureType.HController:
                            typeString = Structure[ "HController" ].DBName;
                            break;
                        default:
                            typeString = Structure[ "Pipe" ].DBName;
                            break;
                    }

                    groupFeatures.SetRowValue( row, "ElementType", typeString );
                    cursor.UpdateCurrent();
                }
            }
        }

        /// <summary>
        /// Maps a structure type to the group classification. The five structure types map
        /// directly. Any other type, including Pipe, becomes QController when a Q controller is
        /// present, otherwise HController when an H controller is present, otherwise Pipe. An
        /// ordinary pipe with both controllers therefore counts as QController.
        /// </summary>
        private LocalPipeStructureType GetLocalPipeStructureType(
            HePipeStructureType pipeStructureType, bool qcontroller, bool hcontroller )
        {
            switch ( pipeStructureType )
            {
                case HePipeStructureType.Orifice:
                    return LocalPipeStructureType.Orifice;
                case HePipeStructureType.Pump:
                    return LocalPipeStructureType.Pump;
                case HePipeStructureType.Throttle:
                    return LocalPipeStructureType.Throttle;
                case HePipeStructureType.Valve:
                    return LocalPipeStructureType.Valve;
                case HePipeStructureType.Weir:
                    return LocalPipeStructureType.Weir;
                default:
                    if ( qcontroller )
                    {
                        return LocalPipeStructureType.QController;
                    }
                    if ( hcontroller )
                    {
                        return LocalPipeStructureType.HController;
                    }
                    return LocalPipeStructureType.Pipe;
            }
        }

        /// <summary>
        /// Scans every row of the element and collects the distinct non-empty street values that
        /// are not in existingStreets. When existingStreets is null, as in the first call from
        /// AddMissingStreets, every non-empty value is collected.
        /// </summary>
        private HashSet<string> SearchElementForStreets( string elementName, string streetFieldName, HashSet<string> existingStreets )
        {
            HashSet<string> foundStreets = new HashSet<string>();

            IFogElement element = Structure[ elementName ];
            using ( FOGCursor cursor = FOGCursor.MakeSearchCursor( element, null, true ) )
            {
                foreach ( IRow row in cursor.Rows )
                {
                    string street = element.GetRowValue<string>( row, streetFieldName );

                    if ( string.IsNullOrEmpty( street ) )
                    {
                        continue;
                    }

                    if ( existingStreets != null && existingStreets.Contains( street ) )
                    {
                        continue;
                    }

                    foundStreets.Add( street );
                }
            }

            return foundStreets;
        }

        /// <summary>
        /// Node classification used only to choose the ElementType written into GroupFeatures rows
        /// for manholes.
        /// </summary>
        protected enum LocalManholeStructureType
        {
            Manhole,
            Basin,
            Outlet,
            Soakaway,
        }

        /// <summary>
        /// Edge classification used only to choose the ElementType written into GroupFeatures rows
        /// for pipes, including the two controller types.
        /// </summary>
        protected enum LocalPipeStructureType
        {
            Pipe,
            Weir,
            Pump,
            Orifice,
            Valve,
            Throttle,
            QController,
            HController
        }
    }
}
