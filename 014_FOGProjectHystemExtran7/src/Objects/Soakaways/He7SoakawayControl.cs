/*
 * Edits a soakaway object in a WinForms control. The constructor registers one strategy per input,
 * pairing an object property name and value type with a control, then hands the object to Init.
 * For basin objects the treatment group box follows the SewageTreatment value and later
 * TreatmentChanged events. The subscribed object is kept in m_treatmentSource so Dispose can
 * detach the handler. When the Type value arrives, ApplyValueToControl enables only the inputs
 * that soakaway type uses.
 */
using System.Windows.Forms;
using FOG.Common;
using FOG.Project.HystemExtran7.Objects.BasinBase;
using FOG.Project.Objects;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.Soakaways
{
    public partial class He7SoakawayControl
        : FogObjectControl
    {
        public He7SoakawayControl( )
        {
            InitializeComponent( );
        }

        #region Constructor

        public He7SoakawayControl( IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory )
            : this( )
        {
            // initialize bindings
            InitializeControlBindingToElement( objectGroupFactory, groupName );
            // The property names here must match the object's property names exactly, since that
            // string is the only link between a control and its value.
            AddControlStrategy( new FogDataControlStrategy( "OverflowArea", FogObjectPropertyType.Double, nmOverflowArea ) );
            AddControlStrategy( new FogDataControlStrategy( "Type", FogObjectPropertyType.Domain, cmbType ) );
            AddControlStrategy( new FogDataControlStrategy( "StartWaterLevel", FogObjectPropertyType.Double, nmInitialWaterLevel ) );
            AddControlStrategy( new FogDataControlStrategy( "EvaporationFactor", FogObjectPropertyType.Double, nmEvaporationFactor ) );
            AddControlStrategy( new FogDataControlStrategy( "ManholeDiameter", FogObjectPropertyType.Double, numManholeDiameter ) );
            AddControlStrategy( new FogDataControlStrategy( "DitchHeight", FogObjectPropertyType.Double, numDitchHeight ) );
            AddControlStrategy( new FogDataControlStrategy( "DitchLength", FogObjectPropertyType.Double, numDitchLength ) );
            AddControlStrategy( new FogDataControlStrategy( "DitchWidth", FogObjectPropertyType.Double, numDitchWidth ) );
            AddControlStrategy( new FogDataControlStrategy( "DitchStorageCoeff", FogObjectPropertyType.Double, numDitchStorageCoeff ) );
            AddControlStrategy( new FogDataControlStrategy( "HydraulicConductivity", FogObjectPropertyType.Double, numHydraulicConductivity ) );
            AddControlStrategy( new FogDataControlStrategy( "Remobilisierung", FogObjectPropertyType.Boolean, chkRemobilization ) );
            AddControlStrategy( new FogDataControlStrategy( "RemobilisierungSchwelle", FogObjectPropertyType.Double, numRemobilizationThreshold ) );

            // With no object there is nothing to delete, so the button is both disabled and
            // hidden.
            m_controlStrategyCollection.DeleteControl.Control = btnDelete;
            if( fogObject == null )
            {
                btnDelete.Enabled = false;
                btnDelete.Visible = false;
            }
            // initializes the control
            Init( fogObject );

            // Other object types give null here, so the treatment group keeps its designer state
            // and no event is subscribed.
            var basinObject = fogObject as He7BasinBaseObject;

            if( basinObject != null )
            {
                // A missing value (null) and false both compare unequal to true, so either one
                // disables the group.
                gbTreatment.Enabled = basinObject.GetNullableValue<bool>( "SewageTreatment" ) == true;

                m_treatmentSource = basinObject;
                // The basin holds a reference to this control through the event, so the handler
                // must be removed in Dispose or disposed controls keep receiving treatment
                // changes.
                basinObject.TreatmentChanged += OnTreatmentChanged;
            }

            // The warning is shown only when one object is edited, because m_object is cast to a
            // single tabular data owner.
            if( IsSingleItemEditing &&
                ((IHe7SimpleTabularDataAssociated)m_object).TabularDataBinding.IsOriginalBindingErroneous )
            {
                CommonUtils.ShowWarningMessage( objectGroupFactory.Project.OwnerHWnd, Properties.Resources.OBJECT_IS_ASSOCITED_WITH_ERRONEOUS_CURVE );
            }
        }

        #endregion Constructor

        private He7BasinBaseObject m_treatmentSource;

        /// <summary>
        /// Raised by the basin whenever its treatment flag changes, so the group stays in step
        /// without reloading the control.
        /// </summary>
        private void OnTreatmentChanged( object sender, TreatmentChangedEventArgs args )
        {
            gbTreatment.Enabled = args.TreatmentActive;
        }

        public override void ApplyValueToControl( string name, object value )
        {
            if( name == "Type" )
            {
                // Example: InfiltrationManhole enables only the manhole diameter;
                // InfiltrationDitch enables the four ditch inputs; InfiltrationBasin enables only
                // the water curve button. A type not listed leaves the enabled states unchanged.
                var sve = value.ToEnum( SoakawayType.InfiltrationBasin );
                switch( sve )
                {
                        case SoakawayType.InfiltrationBasin:
                            btnWaterCurveEdit.Enabled = true;
                            numDitchHeight.Enabled = numDitchWidth.Enabled = numDitchLength.Enabled = numDitchStorageCoeff.Enabled = numManholeDiameter.Enabled = false;
                            break;
                        case SoakawayType.InfiltrationManhole:
                            btnWaterCurveEdit.Enabled = false;
                            numDitchHeight.Enabled = numDitchWidth.Enabled = numDitchLength.Enabled = numDitchStorageCoeff.Enabled = false;
                            numManholeDiameter.Enabled = true;
                            break;
                        case SoakawayType.InfiltrationDitch:
                            btnWaterCurveEdit.Enabled = false;
                            numDitchHeight.Enabled = numDitchWidth.Enabled = numDitchLength.Enabled = numDitchStorageCoeff.Enabled = true;
                            numManholeDiameter.Enabled = false;
                            break;
                }
            }

            // Called after the switch for every name, so the value is still written into its own
            // control.
            base.ApplyValueToControl( name, value );
        }


        private void btnWaterCurveEdit_Click( object sender, System.EventArgs e )
        {
            // The curve editor opens for the single m_object, so during group editing the click
            // does nothing.
            if ( IsGroupEditing )
            {
                return;
            }

            ((IHe7SimpleTabularDataAssociated)m_object).TabularDataBinding.ShowForObject(this, null);
        }

    }
}
