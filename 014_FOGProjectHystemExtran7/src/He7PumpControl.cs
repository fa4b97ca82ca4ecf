/*
 * Binds the properties of a pump object to a two-tab editor panel and keeps the enabled state of
 * dependent controls in step with the values that reach them. The constructor registers one
 * strategy per property, each linking a property name and its value type to a control. It then
 * hands the object to Init. ApplyValueToControl is the hook where incoming values are checked: it
 * adjusts which controls are enabled for the pump type and the event-balancing flags, then passes
 * the value on to the base. The tabular-data button opens a curve view whose format is chosen from
 * the pump type stored on the object.
 */
namespace FOG.Project.HystemExtran7 {
    using System;
    using System.Windows.Forms;
    using Common;
    using ESRI.ArcGIS.Geodatabase;
    using FOG.Interfaces;
    using FOG.Project.Objects;
    using FOG.Project.HystemExtran7.SpecificObjects.TabularData.PumpOnOff;
    using FOG.Project.HystemExtran7.SpecificObjects.TabularData.PumpRefLine;
    using Res = HystemExtran7.Properties.Resources;

    /// <summary>
    /// Control representing pump data
    /// </summary>
    internal sealed partial class He7PumpControl : FogObjectControl {

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public He7PumpControl() {
            this.InitializeComponent();            
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fogObject">Editable object</param>
        /// <param name="groupName">Current group name</param>
        /// <param name="objectGroupFactory">Factory used to get object</param>
        public He7PumpControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
            : this() {
                                                
            this.InitializeControlBindingToElement(objectGroupFactory, groupName);
            
            // ControlManholeID is registered three times: as a text field here, and through the
            // select and find buttons below, so all three work on the same property.
            this.AddControlStrategy(new FogDataControlStrategy("ControlManholeID",
                                                               FogObjectPropertyType.String, 
                                                               this.txtControlManholeId));

            this.AddControlStrategy(new FogDataControlStrategy("Type",
                                                               FogObjectPropertyType.Domain,
                                                               this.cmbType));
            
            this.AddControlStrategy(new FogDataControlStrategy("StartLevel",
                                                               FogObjectPropertyType.Double,
                                                               this.nmStartLevel));

            this.AddControlStrategy(new FogDataControlStrategy("StopLevel",
                                                               FogObjectPropertyType.Double,
                                                               this.nmStopLevel));

            this.AddControlStrategy(new FogDataControlStrategy("InitialStatusOn",
                                                               FogObjectPropertyType.Boolean,
                                                               this.chbInitialStatusOn));

            // Both the select and the find strategy target Manhole objects for ControlManholeID.
            // The select control is a CheckBox, so it holds a checked state instead of only firing
            // clicks.
            this.AddControlStrategy(new FogSelectControlStrategy("ControlManholeID",
                                                                 "Manhole",
                                                                 this.btnSelectControlManhole));

            this.AddControlStrategy(new FogFindControlStrategy("ControlManholeID",
                                                               "Manhole",
                                                               this.btnFindControlManhole));

            //Event Balancing - Ereignisausgleich
            this.AddControlStrategy(new FogDataControlStrategy("EventBalance",
                                                               FogObjectPropertyType.Boolean,
                                                               this.chbEventBalance));

            this.AddControlStrategy(new FogDataControlStrategy("EventIndividual",
                                                               FogObjectPropertyType.Boolean,
                                                               this.chbEventIndividual));

            this.AddControlStrategy(new FogDataControlStrategy("EventLimitValueBegin",
                                                               FogObjectPropertyType.Double,
                                                               this.nmBeginFlowValue));

            this.AddControlStrategy(new FogDataControlStrategy("EventLimitValueEnd",
                                                               FogObjectPropertyType.Double,
                                                               this.nmEndFlowValue));

            this.AddControlStrategy(new FogDataControlStrategy("EventSeparationDuration",
                                                               FogObjectPropertyType.Double,
                                                               this.nmSeparationDuration));
            // The delete button is given to the strategy collection's delete entry, so its
            // behavior comes from there and not from a Click handler in this class.
            this.m_controlStrategyCollection.DeleteControl.Control = this.btnDelete;

            // With a null object, select is disabled and delete is both disabled and hidden; Init
            // below still runs with the null object.
            if (fogObject == null) {
                this.btnSelectControlManhole.Enabled = false;
                this.btnDelete.Enabled = false;
                this.btnDelete.Visible = false;
            }
            // Init comes after every strategy is registered, so each bound property already has a
            // control when the object is loaded.
            this.Init(fogObject);
            // m_object is cast to IHe7SimpleTabularDataAssociated only for single-object editing.
            // If its stored curve binding is flagged as erroneous, a warning is shown while the
            // control is being built.
            if (this.IsSingleItemEditing) {
                if (((IHe7SimpleTabularDataAssociated)this.m_object).TabularDataBinding.IsOriginalBindingErroneous) {
                    CommonUtils.ShowWarningMessage(this, Res.OBJECT_IS_ASSOCITED_WITH_ERRONEOUS_CURVE);
                }
            }
        }

        #endregion
       
        /// <summary>
        /// Three property names get extra handling that changes which controls are enabled. Every
        /// name, handled or not, still reaches the base call at the end, so the value is applied to
        /// its own control.
        /// </summary>
        public override void ApplyValueToControl(string name, object value) {
            if (name == "Type") {
                // PumpType.Online is the default passed to the conversion. A type that matches
                // none of the five cases below leaves the enabled state unchanged.
                PumpType type = FogValuesConverter.ToEnum(value, PumpType.Online);
                switch (type) {
                    // Offline and Ideal pumps disable the control-manhole text box and its find
                    // and select buttons. Only Ideal also disables the tabular-data button. The
                    // three online types enable all four controls.
                    case PumpType.Offline:
                        this.btnShowTabularData.Enabled = true;
                        this.txtControlManholeId.Enabled = false;
                        this.btnFindControlManhole.Enabled = false;
                        this.btnSelectControlManhole.Enabled = false;
                        break;
                    case PumpType.Online:
                        this.btnShowTabularData.Enabled = true;
                        this.txtControlManholeId.Enabled = true;
                        this.btnFindControlManhole.Enabled = true;
                        this.btnSelectControlManhole.Enabled = true;
                        break;
                    case PumpType.OnlineWithReferenceLine:
                        this.btnShowTabularData.Enabled = true;
                        this.txtControlManholeId.Enabled = true;
                        this.btnFindControlManhole.Enabled = true;
                        this.btnSelectControlManhole.Enabled = true;
                        break;
                    case PumpType.OnlineWaterlevelDifference:
                        this.btnShowTabularData.Enabled = true;
                        this.txtControlManholeId.Enabled = true;
                        this.btnFindControlManhole.Enabled = true;
                        this.btnSelectControlManhole.Enabled = true;
                        break;
                    case PumpType.Ideal:
                        this.btnShowTabularData.Enabled = false;
                        this.txtControlManholeId.Enabled = false;
                        this.btnFindControlManhole.Enabled = false;
                        this.btnSelectControlManhole.Enabled = false;
                        break;
                }
            }
            else if (name == "EventBalance") {
                // Individual limits only count while balancing is on, so the three numeric fields
                // need both flags. Example: balance true with individual unchecked enables the
                // individual checkbox but leaves the begin, end and duration fields disabled.
                bool enable = FogValuesConverter.ToBoolean(value, false);
                this.chbEventIndividual.Enabled = enable;
                this.nmBeginFlowValue.Enabled = enable && this.chbEventIndividual.Checked;
                this.nmEndFlowValue.Enabled = enable && this.chbEventIndividual.Checked;
                this.nmSeparationDuration.Enabled = enable && this.chbEventIndividual.Checked;
            }
            else if (name == "EventIndividual") {
                // This branch enables the three numeric fields from the individual flag alone. The
                // EventBalance branch above is the one that combines both flags.
                bool enable = FogValuesConverter.ToBoolean(value, false);
                this.nmBeginFlowValue.Enabled = enable;
                this.nmEndFlowValue.Enabled = enable;
                this.nmSeparationDuration.Enabled = enable;
            }

            base.ApplyValueToControl(name, value);
        }

        /// <summary>
        /// Opens the tabular data for the single edited object. During group editing the click
        /// returns at once.
        /// </summary>
        private void btnShowTabularData_Click(object sender, EventArgs e) {
            if (this.IsGroupEditing) {
                return;
            }

            // The type is read from the object, not from the combo box, and cast directly to
            // PumpType. Offline and water-level-difference pumps get a dedicated format built from
            // the project structure.
            var type = ((He7PumpObject)this.m_object).GetValue("Type");
            switch ((PumpType)type) {
                case PumpType.Offline:
                    ((IHe7SimpleTabularDataAssociated)this.m_object).TabularDataBinding.ShowForObject(this, new He7PumpOutputOfflineFormat(this.m_object.Project.Structure));
                    break;
                case PumpType.OnlineWaterlevelDifference:
                    ((IHe7SimpleTabularDataAssociated)this.m_object).TabularDataBinding.ShowForObject(this, new He7PumpWaterlevelDiffFormat(this.m_object.Project.Structure));
                    break;
                // Online, reference-line and any other type pass a null format to ShowForObject.
                default:
                    ((IHe7SimpleTabularDataAssociated)this.m_object).TabularDataBinding.ShowForObject(this, null);
                    break;                
            }
        }
    }
}
