/*
 * Base class for turning a map selection into a value on the target object. ProcessMapSelection
 * checks the definition, then the processor's own setup, and stores the target field name before
 * handing over to the subclass. Subclasses write results through SetTargetValue or SetValue, which
 * pass them to TargetControl as external edits.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.Objects.FromMap
{
    public abstract class FogObjectMapSelectionProcessor : IFogObjectMapSelectionProcessor
    {
        public IFogStructure Structure { get; set; }
        protected string TargetFieldName { get; private set; }
        public IFogObject Target { get; set; }
        public IFogObjectGroup TargetGroup { get; set; }
        public IFogObjectControl TargetControl { get; set; }

        public IFogObjectMapSelectionProcessorResult ProcessMapSelection(IFogObjectMapSelectionDefinition selectionDefinition)
        {
            if (selectionDefinition == null)
                throw new ArgumentNullException("selectionDefinition");
            selectionDefinition.Validate();
            Validate();
            // Must be stored before DoProcessMapSelection runs, because SetTargetValue reads it to
            // choose the field.
            TargetFieldName = selectionDefinition.TargetFieldName;
            return DoProcessMapSelection(selectionDefinition);
        }

        protected abstract IFogObjectMapSelectionProcessorResult DoProcessMapSelection(IFogObjectMapSelectionDefinition selectionDefinition);

        /// <summary>
        /// Writes into the field named by the current definition; valid only during or after
        /// ProcessMapSelection.
        /// </summary>
        protected void SetTargetValue(string locatedId)
        {
            SetValue(TargetFieldName, locatedId);
        }

        protected void SetValue(string fieldName, object value)
        {
            TargetControl.SetValueExternally(fieldName, value);
        }

        /// <summary>
        /// Virtual so subclasses can add checks; an override should still call this base version.
        /// </summary>
        protected virtual void Validate()
        {
            if (Structure == null)
                throw new InvalidOperationException("Structure is not initialized");
            if(TargetControl == null)
                throw new InvalidOperationException("TargetControl is not initialized");
            if(TargetGroup == null)
                throw new InvalidOperationException("TargetGroup is not initialized");
        }
    }
}
