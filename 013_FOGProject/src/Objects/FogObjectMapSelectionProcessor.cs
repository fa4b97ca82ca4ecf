/*
 * Base for handlers that turn a map selection into a value on a form control. ProcessMapSelection
 * checks the definition, then this processor's own settings, stores the target field name and
 * hands over to the abstract DoProcessMapSelection. Subclasses write results through
 * SetTargetValue or SetValue, which forward to TargetControl.SetValueExternally.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.Objects
{
    public abstract class FogObjectMapSelectionProcessor : IFogObjectMapSelectionProcessor
    {
        protected abstract IFogObjectMapSelectionProcessorResult
            DoProcessMapSelection(IFogObjectMapSelectionDefinition selectionDefinition);

        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Set only by ProcessMapSelection, so SetTargetValue called before that passes a null
        /// field name.
        /// </summary>
        protected string TargetFieldName { get; private set; }

        public IFogObject Target { get; set; }


        public IFogObjectGroup TargetGroup { get; set; }

        public IFogObjectControl TargetControl { get; set; }

        public IFogObjectMapSelectionProcessorResult ProcessMapSelection(
            IFogObjectMapSelectionDefinition selectionDefinition)
        {
            if (selectionDefinition == null)
            {
                throw new ArgumentNullException("selectionDefinition");
            }
            selectionDefinition.Validate();
            Validate();
            TargetFieldName = selectionDefinition.TargetFieldName;
            return DoProcessMapSelection(selectionDefinition);
        }

        protected void SetTargetValue(string locatedId)
        {
            SetValue(TargetFieldName, locatedId);
        }

        protected void SetValue(string fieldName, object value)
        {
            TargetControl.SetValueExternally(fieldName, value);
        }

        /// <summary>
        /// Target is not checked here and may be null; overrides can add further checks.
        /// </summary>
        protected virtual void Validate()
        {
            if (Structure == null)
            {
                throw new InvalidOperationException("Structure is not initialized");
            }
            if (TargetControl == null)
            {
                throw new InvalidOperationException("TargetControl is not initialized");
            }
            if (TargetGroup == null)
            {
                throw new InvalidOperationException("TargetGroup is not initialized");
            }
        }
    }
}
