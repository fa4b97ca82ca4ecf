/*
 * Binds a controller object's properties to the numeric fields, checkboxes and delete button laid
 * out by the designer, then enables or disables dependent inputs as values come in. The
 * constructor first builds the layout through the parameterless constructor, then sets up group
 * binding, registers one strategy per property name, attaches the delete button and only then
 * calls Init with the object. ApplyValueToControl adjusts enabled states before handing each value
 * to the base class.
 */
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7.Objects
{
    internal sealed partial class He7QControllerControl : FogObjectControl
    {
        #region Constructors

        public He7QControllerControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each strategy pairs a property name with its type and its control, so the names here
        /// must match the cases in ApplyValueToControl.
        /// </summary>
        public He7QControllerControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
            : this()
        {
            this.InitializeControlBindingToElement(objectGroupFactory, groupName);
            AddControlStrategy(new FogDataControlStrategy("MaxFlow", FogObjectPropertyType.Double, nmMaxFlow));
            AddControlStrategy(new FogDataControlStrategy("MaxReturnFlow", FogObjectPropertyType.Double, nmMaxReturnFlow));
            AddControlStrategy(new FogDataControlStrategy("VariationRate", FogObjectPropertyType.Double, nmVariationRate));

            AddControlStrategy(new FogDataControlStrategy("MaxReturnFlowEqualToMaxFlow", FogObjectPropertyType.Boolean, chkMaxReturnFlowEqualsMaxFlow));
            AddControlStrategy(new FogDataControlStrategy("EventBalance", FogObjectPropertyType.Boolean, chbEventBalance));
            AddControlStrategy(new FogDataControlStrategy("EventIndividual", FogObjectPropertyType.Boolean, chbEventIndividual));
            AddControlStrategy(new FogDataControlStrategy("EventLimitValueBegin", FogObjectPropertyType.Double, nmBeginFlowValue));
            AddControlStrategy(new FogDataControlStrategy("EventLimitValueEnd", FogObjectPropertyType.Double, nmEndFlowValue));
            AddControlStrategy(new FogDataControlStrategy("EventSeparationDuration", FogObjectPropertyType.Double, nmSeparationDuration));

            m_controlStrategyCollection.DeleteControl.Control = btnDelete;
            // Init runs last so that every strategy and the delete button are registered before
            // the object is attached.
            this.Init(fogObject);
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// The base call runs after the switch, so names without a case, such as MaxFlow, still
        /// reach the base class.
        /// </summary>
        public override void ApplyValueToControl(string name, object value)
        {
            switch(name)
            {
                case "EventBalance":
                    // For example, false disables the individual checkbox and all three limit
                    // fields. True with the individual box checked enables all four.
                    bool isEventBalanceChecked = FogValuesConverter.ToBoolean(value, false);
                    chbEventIndividual.Enabled = isEventBalanceChecked;
                    nmBeginFlowValue.Enabled = isEventBalanceChecked && chbEventIndividual.Checked;
                    nmEndFlowValue.Enabled = isEventBalanceChecked && chbEventIndividual.Checked;
                    nmSeparationDuration.Enabled = isEventBalanceChecked && chbEventIndividual.Checked;
                    break;
                // Sets the three limit fields from this value alone, whatever the current
                // EventBalance state is.
                case "EventIndividual":
                    bool isEventIndividualChecked = FogValuesConverter.ToBoolean(value, false);
                    nmBeginFlowValue.Enabled = isEventIndividualChecked;
                    nmEndFlowValue.Enabled = isEventIndividualChecked;
                    nmSeparationDuration.Enabled = isEventIndividualChecked;
                    break;
                // When true, the whole return-flow panel is disabled, including its numeric field
                // and labels.
                case "MaxReturnFlowEqualToMaxFlow":
                    bool isMaxReturnFlowEqualToMaxFlow = FogValuesConverter.ToBoolean(value, false);
                    pnlMaxReturnFlow.Enabled = !isMaxReturnFlowEqualToMaxFlow;
                    break;
            }
            base.ApplyValueToControl(name, value);
        }

        #endregion Public Methods
    }
}
