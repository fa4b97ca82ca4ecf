/*
 * Represents one manhole feature as an editable object. The constructor registers its properties,
 * including calculated coordinates and calculated risk-class frequencies, and loads a sewage
 * treatment dataset tied to the manhole's ID. Every value change passes through
 * SetValueNoValidation, which does four things: it passes a new ManholeID on to the dataset,
 * mirrors surface and top levels while a storage, soakaway or outlet flag is set, recomputes the
 * frequencies from the risk class, and clears status flags whose level is null. Creating or
 * deleting a basin, soakaway or outlet structure toggles the matching flag. Store saves the
 * dataset before the base store, and moves the feature only if that store succeeds and the
 * coordinates were edited after SetCoordinates.
 */
using System;
using System.Collections.Generic;

using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Common.Utilities;

using FOG.Interfaces;

using FOG.Project.HystemExtran7.BatchRenaming;
using FOG.Project.HystemExtran7.Objects;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.ManholeSewageTreatment;
using FOG.Project.Network;
using FOG.Project.Objects;
using FOG.Project.HystemExtran7.Objects.Manhole;
using FOG.Project.HystemExtran7.Properties;
using ESRI.ArcGIS.Geometry;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7
{
    internal sealed class He7ManholeObject : He7FogObjectForGroupIntegration
    {
        #region Constants

        public const string X_COORDINATE = "XCoordinate";
        public const string Y_COORDINATE = "YCoordinate";
        public const string ALLOWED_OVERFLOW_FREQUENCY = "AllowedOverflowFrequency";
        public const string ALLOWED_FLOODING_FREQUENCY = "AllowedFloodingFrequency";

        #endregion Constants

        #region Members

        /// <summary>
        /// Stays false until SetCoordinates has filled the coordinate properties, so coordinate
        /// writes before that point are not treated as edits.
        /// </summary>
        private bool m_usingCalculatedCoordinates;
        /// <summary>
        /// Set when X or Y changes after SetCoordinates; UpdateGeometry does nothing unless this is
        /// true.
        /// </summary>
        private bool m_coordinatesChanged;
        /// <summary>
        /// Kept so SetCoordinates can read the feature's shape.
        /// </summary>
        private readonly IFeature m_feature;

        #endregion Members

        #region Constructor

        public He7ManholeObject( string parentGroup, IFeature feature, IFogObjectGroup objectGroup,
            IFogProject project )
            : base( parentGroup, feature, objectGroup, project )
        {
            this.m_feature = feature;
            // These property names are the keys that GetValue and SetValue use throughout this
            // class, for example in the string comparisons in SetValueNoValidation.
            this.AddProperty( new InternalProperty( "ManholeID", FogObjectPropertyType.String ) );
            this.AddProperty( new InternalProperty( "Remark", FogObjectPropertyType.String ) );
            this.AddProperty( new InternalProperty( "AdditionalText1", FogObjectPropertyType.String ) );
            this.AddProperty( new InternalProperty( "AdditionalText2", FogObjectPropertyType.String ) );
            this.AddProperty( new InternalProperty( "TopLevel", FogObjectPropertyType.Double ) );
            this.AddProperty( new InternalProperty( "TopStatus", FogObjectPropertyType.Short ) );
            this.AddProperty( new InternalProperty( "BottomLevel", FogObjectPropertyType.Double ) );
            this.AddProperty( new InternalProperty( "BottomStatus", FogObjectPropertyType.Short ) );
            this.AddProperty( new InternalProperty( "SurfaceLevel", FogObjectPropertyType.Double ) );
            this.AddProperty( new InternalProperty( "SurfaceLevelStatus", FogObjectPropertyType.Short ) );
            this.AddProperty( new InternalProperty( "OverflowArea", FogObjectPropertyType.Double ) );
            this.AddProperty( new InternalProperty( "PlanningState", FogObjectPropertyType.Domain ) );
            this.AddProperty( new InternalProperty( "NetworkType", FogObjectPropertyType.Domain ) );
            InternalProperty street = new InternalProperty( "Street", FogObjectPropertyType.Field );
            street.LookupTable = new PropertyLookupTable( "Streets", "StreetID" );
            this.AddProperty( street );

            this.AddProperty( new InternalProperty( "SurfaceArea", FogObjectPropertyType.Double ) );
            this.AddProperty( new InternalProperty( "Storage", FogObjectPropertyType.Boolean ) );
            this.AddProperty( new InternalProperty( "Soakaway", FogObjectPropertyType.Boolean ) );
            this.AddProperty( new InternalProperty( "Outlet", FogObjectPropertyType.Boolean ) );
            this.AddProperty( new InternalProperty( "PressureTight", FogObjectPropertyType.Short ) );
            this.AddProperty( new InternalProperty( "Diameter", FogObjectPropertyType.Integer ) );
            this.AddProperty( new InternalProperty( "SpecialManhole", FogObjectPropertyType.Short ) );
            this.AddProperty( new InternalProperty( "SewageTreatment", FogObjectPropertyType.Short ) );

            InternalProperty riskClass = new InternalProperty( "RiskClass", FogObjectPropertyType.Field );
            riskClass.LookupTable = new PropertyLookupTable( "Risikoklasse", "Name" );
            this.AddProperty( riskClass );

            // Calculated rather than edited directly: UpdateAllowedOverflowAndFloodingFrequency
            // fills both from the current RiskClass.
            this.AddProperty( new CalculatedProperty( ALLOWED_OVERFLOW_FREQUENCY, FogObjectPropertyType.Double ) );
            this.AddProperty( new CalculatedProperty( ALLOWED_FLOODING_FREQUENCY, FogObjectPropertyType.Double ) );
            this.AddProperty( new InternalProperty( "AllowedOverflowVolume", FogObjectPropertyType.Double ) );
            this.AddProperty( new InternalProperty( "ReferenceLevel", FogObjectPropertyType.Double ) );
            this.AddProperty( new InternalProperty( "Coupling2D", FogObjectPropertyType.Short ) );
            this.AddProperty( new InternalProperty( "QmaxToSewer", FogObjectPropertyType.Double ) );
            this.AddProperty( new InternalProperty( "IgnoreOverflowThreshold", FogObjectPropertyType.Double ) );
            
            // Filled from the feature's point by SetCoordinates; later edits to them lead Store to
            // move the feature.
            this.AddProperty( new CalculatedProperty( X_COORDINATE, FogObjectPropertyType.Double ) );
            this.AddProperty( new CalculatedProperty( Y_COORDINATE, FogObjectPropertyType.Double ) );

            this.InitReplacingNulls();

            // The dataset loads only the rows belonging to this manhole's ID.
            this.SewageTreatmentDataset = new He7ManholeSewageTreatmentDataset( this.Structure );
            this.SewageTreatmentDataset.LoadForSingleParent( this.ID );

            // Any edit in the dataset marks the manhole itself as modified.
            this.SewageTreatmentDataset.EditableItemsModified += delegate
            {
                this.IsModified = true;
            };
        }
        public He7ManholeSewageTreatmentDataset SewageTreatmentDataset { get; private set; }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// The shape must be a point, or the cast throws. Both values are written before
        /// m_usingCalculatedCoordinates is set, so these initial writes do not set
        /// m_coordinatesChanged.
        /// </summary>
        public void SetCoordinates()
        {
            IPoint p = ( IPoint ) this.m_feature.Shape;

            this.SetValueNoValidation( X_COORDINATE, p.X );
            this.SetValueNoValidation( Y_COORDINATE, p.Y );
            this.m_usingCalculatedCoordinates = true;
        }
        
        #endregion Public Methods

        #region Internal Methods

        protected override IFogObjectControl InstantiateControl()
        {
            return new He7ManholeControl( this, base.Group.GroupName, base.Group.GroupFactory );
        }

        /// <summary>
        /// Built on the first call and cached in m_parameterDependencies; later calls return the
        /// same dictionary without adding the entries again.
        /// </summary>
        protected override Dictionary<string, IList<string>> GetParameterDependenciesForValidation()
        {
            if ( m_parameterDependencies == null )
            {
                m_parameterDependencies = base.GetParameterDependenciesForValidation();
                this.AddDependencyForValidation( m_parameterDependencies, "NetworkType" );
                this.AddDependencyForValidation( m_parameterDependencies, "Manhole" );
                this.AddDependencyForValidation( m_parameterDependencies, "PressureTight" );
                this.AddDependencyForValidation( m_parameterDependencies, "Coupling2D" );
                this.AddDependencyForValidation( m_parameterDependencies, "Outlet" );
            }
            return m_parameterDependencies;
        }

        #endregion Internal Methods

        #region Validation

        public override IFogValidationResult ValidateValue( string propertyName, Object value, IFOGValuesDictionary additionalValues )
        {
            // For a level, the matching status is passed as false. For example, validating
            // TopLevel sends { TopStatus = false } along with the value.
            if ( propertyName == "TopLevel" || propertyName == "BottomLevel" )
            {
                IFOGValuesDictionary valuesDict = new FOGValuesDictionary();
                valuesDict[propertyName == "TopLevel" ? "TopStatus" : "BottomStatus"] = false;
                return this.Structure.Validators.ValidateForLiveWarning( this, propertyName, value, valuesDict );
            }
            else
            {
                return this.Structure.Validators.ValidateForLiveWarning( this, propertyName, value );
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The base handling runs first. The flag matching the new structure's group is then set,
        /// and top level and status are copied from the surface values for every structure type.
        /// Controls are notified last, so they see the updated values.
        /// </summary>
        public override void OnStructureObjectCreate( IFogObject structureObject )
        {
            base.OnStructureObjectCreate( structureObject );
            if ( structureObject.Group.GroupName == "Basin" )
            {
                SetValue( "Storage", StandardRowValueFormatters.POSITIVE_BOOLEAN_FORMATTER( true ) );
            }
            else if ( structureObject.Group.GroupName == "Soakaway" )
            {
                SetValue( "Soakaway", StandardRowValueFormatters.POSITIVE_BOOLEAN_FORMATTER( true ) );
            }
            else if ( structureObject.Group.GroupName == "Outlet" )
            {
                SetValue( "Outlet", StandardRowValueFormatters.POSITIVE_BOOLEAN_FORMATTER( true ) );
            }
            this.SetValue( "TopLevel", GetValue( "SurfaceLevel" ) );
            this.SetValue( "TopStatus", GetValue( "SurfaceLevelStatus" ) );
            base.BroadcastOnStructureCreatedToControls( structureObject );
        }

        /// <summary>
        /// Only the matching flag is reset, to 0; top level and surface level keep their current
        /// values.
        /// </summary>
        public override void OnStructureObjectDelete( IFogObject structureObject )
        {

            base.OnStructureObjectDelete( structureObject );
            if ( structureObject.Group.GroupName == "Basin" )
            {
                SetValue( "Storage", ( short ) 0 );
            }
            else if ( structureObject.Group.GroupName == "Soakaway" )
            {
                SetValue( "Soakaway", ( short ) 0 );
            }
            else if ( structureObject.Group.GroupName == "Outlet" )
            {
                SetValue( "Outlet", ( short ) 0 );
            }

            base.BroadcastOnStructureDeletedToControls( structureObject );
        }

        protected override void OnObjectRenamed( String oldName, String newName )
        {
            // After the base rename, the renamer updates report curves and diagrams, then the
            // Bauwerk node references, each from the old name to the new one.
            base.OnObjectRenamed( oldName, newName );
            He7BatchRenamer renamer = new He7BatchRenamer( base.Structure );
            renamer.UpdateExtranReportCurvesAndDiagramsForSingleRenaming( true, oldName, newName );
            renamer.UpdateBauwerkKnotenForSingleRenaming( oldName, newName );
        }
        public override void SetValueNoValidation( string propertyName, object value )
        {
            // Only a ManholeID change needs the previous ID, so the lookup is skipped for other
            // properties.
            string oldManholeId = propertyName == "ManholeID" ? this.GetValue( propertyName ) as string : null;
            base.SetValueNoValidation( propertyName, value );
            if ( propertyName == "ManholeID" )
            {
                // The old ID is read before the base call stores the new value.
                SewageTreatmentDataset.OnParentItemRenamed( oldManholeId, ( String ) value );
            }
            // An unreadable flag counts as false. While any of the three flags is set, surface and
            // top values mirror each other; for example, with Storage true, setting SurfaceLevel
            // to 12.5 also sets TopLevel to 12.5. The mirror writes call the base method, so they
            // do not re-enter this override and bounce back and forth.
            if ( GetValue( "Storage" ).ToBoolean( false ) || GetValue( "Soakaway" ).ToBoolean( false ) ||
                GetValue( "Outlet" ).ToBoolean( false ) )
            {
                if ( propertyName == "SurfaceLevel" )
                {
                    base.SetValueNoValidation( "TopLevel", value );
                }
                else if ( propertyName == "SurfaceLevelStatus" )
                {
                    base.SetValueNoValidation( "TopStatus", value );
                }
                else if ( propertyName == "TopLevel" )
                {
                    base.SetValueNoValidation( "SurfaceLevel", value );
                }
                else if ( propertyName == "TopStatus" )
                {
                    base.SetValueNoValidation( "SurfaceLevelStatus", value );
                }
            }
            if ( propertyName == "RiskClass" )
            {
                UpdateAllowedOverflowAndFloodingFrequency( value );
            }
            // A coordinate change counts as an edit only after SetCoordinates has run.
            if ( propertyName == X_COORDINATE || propertyName == Y_COORDINATE )
            {
                if ( this.m_usingCalculatedCoordinates )
                {
                    this.IsModified = true;
                    this.m_coordinatesChanged = true;
                }
            }
            // The status synchronization writes through this override again. That nested call
            // changes only a status that is currently true, so it ends after one further pass;
            // with a flag set, clearing SurfaceLevelStatus also clears TopStatus through the
            // mirroring above.
            if ( propertyName == "BottomLevel" || propertyName == "BottomStatus" || propertyName == "TopLevel" ||
                propertyName == "TopStatus" || propertyName == "SurfaceLevel" || propertyName == "SurfaceLevelStatus" )
            {
                SynchronizeStatusFields();
            }
        }

        /// <summary>
        /// If a level (bottom level, top level or surface level) is null,
        /// its status can not be true.
        /// A level can not be calculated without a valid value.
        /// </summary>
        private void SynchronizeStatusFields()
        {
            // A null status reads as false through GetValueOrDefault, so only a status that is
            // explicitly true beside a null level is reset. For example, SurfaceLevel null with
            // SurfaceLevelStatus true becomes false.
            if ( this.GetNullableValue<double>( "SurfaceLevel" ) == null )
            {
                if ( this.GetNullableValue<bool>( "SurfaceLevelStatus" ).GetValueOrDefault() )
                {
                    this.SetValueNoValidation( "SurfaceLevelStatus", false );
                }
            }
            if ( this.GetNullableValue<double>( "TopLevel" ) == null )
            {
                if ( this.GetNullableValue<bool>( "TopStatus" ).GetValueOrDefault() )
                {
                    this.SetValueNoValidation( "TopStatus", false );
                }
            }
            if ( this.GetNullableValue<double>( "BottomLevel" ) == null )
            {
                if ( this.GetNullableValue<bool>( "BottomStatus" ).GetValueOrDefault() )
                {
                    this.SetValueNoValidation( "BottomStatus", false );
                }
            }
        }

        /// <summary>
        /// Recomputes the frequencies from the RiskClass value currently stored on the object.
        /// </summary>
        public void UpdateAllowedOverflowAndFloodingFrequency()
        {
            object riskClassValue = GetValue( "RiskClass" );
            UpdateAllowedOverflowAndFloodingFrequency( riskClassValue );
        }

        private void UpdateAllowedOverflowAndFloodingFrequency( object value )
        {
            // A non-string value makes this cast throw; a null value reaches the helper as null.
            string riskClass = (string) value;
            IRiskClassValues values = RiskClassHelper.GetRiskClassValues( base.Structure, riskClass );
            base.SetValueNoValidation( ALLOWED_OVERFLOW_FREQUENCY, values.AllowedOverflowFrequency );
            base.SetValueNoValidation( ALLOWED_FLOODING_FREQUENCY, values.AllowedFloodingFrequency );
        }

        /// <summary>
        /// For a deleted manhole, the dataset first drops this ID's rows, and the dataset is saved
        /// before the base store. The geometry is moved only when the base store reports success.
        /// </summary>
        public override bool Store()
        {
            if ( this.Status == FogObjectStatus.Deleted )
            {
                this.SewageTreatmentDataset.OnParentItemRemoved( base.ID );
            }
            this.SewageTreatmentDataset.SaveData();
            bool b = base.Store();
            if ( b )
            {
                this.UpdateGeometry();
            }
            return b;
        }

        private void UpdateGeometry()
        {
            if ( !this.m_coordinatesChanged )
            {
                return;
            }
            // A copy is taken so the starting point stays fixed while the move changes the
            // feature's geometry.
            IPoint oldLocation = GeometryUtils.CreateCopy( ( IPoint ) this.Geometry );

            // A missing coordinate falls back to 0.
            Double x = this.GetNullableValue<double>( X_COORDINATE ) ?? 0;
            Double y = this.GetNullableValue<double>( Y_COORDINATE ) ?? 0;

            IPoint newLocation = new PointClass { X = x, Y = y };

            // Moves shorter than 0.001 are ignored; for example, a 0.0005 shift leaves the feature
            // where it is.
            const double epsilon = 0.001;
            if ( oldLocation.GetDistanceBetweenTwoPoints( newLocation ) < epsilon )
            {
                return;
            }

            FogMoveFeatureStrategy strategy = new FogMoveFeatureStrategy
            {
                Structure = this.Structure,
                Context = new ApplicationContext( this.Structure.Application ),
                OperationName = Resources.MOVING_MANHOLE
            };

            // The move must be initialized, then started at the old location for this ID in the
            // Manhole group, then completed at the new location.
            strategy.Initialize();
            strategy.StartMoving( oldLocation, this.Project.Structure[ "Manhole" ], this.ID, "ManholeID" );
            strategy.CompleteMoving( newLocation );
        }

        #endregion Overrides

        #region Events
        private void OnEditableItemsModified( object sender, EventArgs args )
        {
            this.IsModified = true;
        }

        #endregion
    }
}
