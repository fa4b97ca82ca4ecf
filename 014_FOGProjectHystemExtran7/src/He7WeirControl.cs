/*
 * Provides an editor panel for a weir object whose properties are spread over two tabs: weir
 * geometry and event balancing. The main constructor registers one data-control strategy per
 * property, linking a property name and value type to the control that shows it. It then hands the
 * delete button to the strategy collection and passes the object to Init. ApplyValueToControl
 * turns dependent inputs on or off from the incoming value of a switching property before handing
 * the value on to the base class.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7 {
    internal sealed partial class He7WeirControl : FogObjectControl {

        #region Constructors

        /// <summary>
        /// Builds only the designer layout; no strategies are registered, so no property is bound.
        /// </summary>
        public He7WeirControl() {
            InitializeComponent();
        }

        public He7WeirControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
            : this() {

            // Runs before any strategy is added, so the strategies are registered after the
            // binding set up from the group factory and group name.
            InitializeControlBindingToElement(objectGroupFactory, groupName);

            // Each strategy pairs a property name and its value type with one control; these five
            // Boolean and Double entries at the end cover the event-balancing tab.
            AddControlStrategy(new FogDataControlStrategy("Type", FogObjectPropertyType.Domain, cmbType));
            AddControlStrategy(new FogDataControlStrategy("CrestLevel", FogObjectPropertyType.Double,
                                 nmCrestLevel));
            AddControlStrategy(new FogDataControlStrategy("Width", FogObjectPropertyType.Double,
                                 nmCrestWidth));
            AddControlStrategy(new FogDataControlStrategy("OpeningHeight", FogObjectPropertyType.Double,
                                 nmOpeningHeight));
            AddControlStrategy(new FogDataControlStrategy("Coefficient", FogObjectPropertyType.Double,
                                 nmLossCoefficient));
            AddControlStrategy(new FogDataControlStrategy("NoReturnFlow", FogObjectPropertyType.Boolean,
                                 chbNoReturnFlow));
            AddControlStrategy(new FogDataControlStrategy("Movable", FogObjectPropertyType.Boolean, chbMovable));
            AddControlStrategy(new FogDataControlStrategy("StartLevel", FogObjectPropertyType.Double,
                                 nmStartLevel));
            AddControlStrategy(new FogDataControlStrategy("OperationVelocity", FogObjectPropertyType.Double,
                                 nmOperationVelocity));

            AddControlStrategy(new FogDataControlStrategy("EventBalance", FogObjectPropertyType.Boolean, chbEventBalance));
            AddControlStrategy(new FogDataControlStrategy("EventIndividual", FogObjectPropertyType.Boolean, chbEventIndividual));
            AddControlStrategy(new FogDataControlStrategy("EventLimitValueBegin", FogObjectPropertyType.Double, nmBeginFlowValue));
            AddControlStrategy(new FogDataControlStrategy("EventLimitValueEnd", FogObjectPropertyType.Double, nmEndFlowValue));
            AddControlStrategy(new FogDataControlStrategy("EventSeparationDuration", FogObjectPropertyType.Double, nmSeparationDuration));

            m_controlStrategyCollection.DeleteControl.Control = btnDelete;

            // Without an object there is nothing to delete, so the button is both disabled and
            // hidden.
            if (fogObject == null) {
                btnDelete.Enabled = false;
                btnDelete.Visible = false;
            }

            // Called last, once every strategy and the delete control are in place.
            Init(fogObject);
        }
        #endregion Constructors

        public override void ApplyValueToControl(string name, object value) {
            switch (name) {
                case "Movable":
                    // A value that does not convert falls back to false, which disables both
                    // inputs.
                    nmStartLevel.Enabled = nmOperationVelocity.Enabled = FogValuesConverter.ToBoolean(value, false);
                    break;
                case "EventBalance":
                    // Example: EventBalance true with chbEventIndividual unchecked leaves the
                    // checkbox enabled but all three numeric fields disabled.
                    bool isenabled = FogValuesConverter.ToBoolean(value, false);
                    chbEventIndividual.Enabled = isenabled;
                    nmBeginFlowValue.Enabled = isenabled && chbEventIndividual.Checked;
                    nmEndFlowValue.Enabled = isenabled && chbEventIndividual.Checked;
                    nmSeparationDuration.Enabled = isenabled && chbEventIndividual.Checked;
                    break;
                case "EventIndividual":
                    // Here the three fields depend only on this value, not on EventBalance.
                    bool isIndividual = FogValuesConverter.ToBoolean(value, false);
                    nmBeginFlowValue.Enabled = isIndividual;
                    nmEndFlowValue.Enabled = isIndividual;
                    nmSeparationDuration.Enabled = isIndividual;
                    break;
            }
            // Reached for every name, including names that no case handles.
            base.ApplyValueToControl(name, value);
        }
    }
}
