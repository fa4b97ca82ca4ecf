/*
 * Reports data changes from a FOGTableFieldControl's selection, and, when the strategy has a
 * lookup with an invoking button, turns that button's clicks into additional-editor requests
 * unless change events are ignored.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using JetBrains.Annotations;

namespace FOG.Project.Objects.ObjectControl.Events
{
    [UsedImplicitly]
    internal class FogTableFieldControlInterpreter : ControlEventInterpreter<FOGTableFieldControl>
    {
        public override void SubscribeToChangeEvent(FogDataControlStrategy controlStrategy)
        {
            ((ComboBox) (FOGTableFieldControl) controlStrategy.Control).SelectedIndexChanged +=
                (sender, args) => OnDataChanged((Control) sender);
            // Both the lookup and its button are optional; without them only selection changes are
            // reported.
            if (controlStrategy.Lookup != null)
            {
                var invokingButton = controlStrategy.Lookup.InvokingButton;
                if (invokingButton != null)
                {
                    invokingButton.Click += OnTableDataEdit;
                }
            }
        }

        protected void OnTableDataEdit(object sender, EventArgs e)
        {
            if (IgnoreAllChangeEvents)
            {
                return;
            }

            OnAdditionalEditorRequested((Control) sender);
        }
    }
}
