/*
 * Binds an object's properties to a two-tab editor. The constructor registers one strategy per
 * property name, each tied to a numeric or check box control, sets the delete button, and then
 * calls Init with the object. ApplyValueToControl also turns the event-balancing inputs on or off
 * when either of the two Boolean event properties changes.
 */
using FOG.Interfaces;
using FOG.Project.Objects;
using System;
using FOG.Common;
using System.Windows.Forms;

namespace FOG.Project.HystemExtran7.Objects
{
    sealed partial class He7HControllerControl : FogObjectControl
    {
        public He7HControllerControl() : base()
        {
            this.InitializeComponent();
        }

        public He7HControllerControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
            : this()
        {
            this.InitializeControlBindingToElement(objectGroupFactory, groupName);
            this.AddControlStrategy(new FOG.Project.Objects.FogDataControlStrategy("MaxWaterLevel", FogObjectPropertyType.Double, this.nmMaxWaterLevel));
            this.AddControlStrategy(new FOG.Project.Objects.FogDataControlStrategy("VariationRate", FogObjectPropertyType.Double, this.nmVariationRate));
            this.AddControlStrategy(new FOG.Project.Objects.FogDataControlStrategy("EventBalance", FogObjectPropertyType.Boolean, this.chbEventBalance));
            this.AddControlStrategy(new FOG.Project.Objects.FogDataControlStrategy("EventIndividual", FogObjectPropertyType.Boolean, this.chbEventIndividual));
            this.AddControlStrategy(new FOG.Project.Objects.FogDataControlStrategy("EventLimitValueBegin", FogObjectPropertyType.Double, this.nmBeginFlowValue));
            this.AddControlStrategy(new FOG.Project.Objects.FogDataControlStrategy("EventLimitValueEnd", FogObjectPropertyType.Double, this.nmEndFlowValue));
            this.AddControlStrategy(new FOG.Project.Objects.FogDataControlStrategy("EventSeparationDuration", FogObjectPropertyType.Double, this.nmSeparationDuration));
            this.m_controlStrategyCollection.DeleteControl.Control = this.btnDelete;
            // Init runs last, after all seven strategies and the delete button are registered.
            this.Init(fogObject);
        }

        /// <summary>
        /// Применяет значение свойства к контролам
        /// </summary>
        /// <param name="name">Название свойства</param>
        /// <param name="value">Значение</param>
        public override void ApplyValueToControl(string name, object value)
        {
            if (name == "EventBalance")
            {
                var enabled = FogValuesConverter.ToBoolean(value, false);
                this.chbEventIndividual.Enabled = enabled;
                // The three event inputs need both flags. For example, EventBalance true with
                // chbEventIndividual unchecked leaves them disabled, because the check box's
                // current Checked state is read here.
                this.nmBeginFlowValue.Enabled = enabled && this.chbEventIndividual.Checked;
                this.nmEndFlowValue.Enabled = enabled && this.chbEventIndividual.Checked;
                this.nmSeparationDuration.Enabled = enabled && this.chbEventIndividual.Checked;
            }
            else if (name == "EventIndividual")
            {
                // This case looks only at its own flag and ignores EventBalance. Applying
                // EventIndividual true after EventBalance false therefore enables the inputs
                // again, so the order of calls decides the final state.
                var enabled = FogValuesConverter.ToBoolean(value, false);
                this.nmBeginFlowValue.Enabled = enabled;
                this.nmEndFlowValue.Enabled = enabled;
                this.nmSeparationDuration.Enabled = enabled;
            }
            // This runs for every property name, after the enabling logic, so the value itself
            // still reaches its bound control.
            base.ApplyValueToControl(name, value);
        }


    }
}
