/*
 * Connects the He7 completer to the GUI: it creates the completer, adds two checkable options
 * after the inherited ones, and once the base settings are collected it copies their checked state
 * into the completer's flags. The string constants are the keys that link each option added in
 * InitializeCheckingSet to its lookup in CollectCompleteSelectionGuiSettings.
 */
using FOG.Project.GUI;
using FOG.Project.Network.Selection;

namespace FOG.Project.HystemExtran7.Network
{
    internal class He7SelectionCompletingConfigurator : FogSelectionCompletingConfigurator
    {
        private const string AREAS_ASSIGNED_TO_PIPES = "AreasAssignedToPipes";

        private const string RAINGAUGES_ASSIGNED_FROM_AREAS = "RaingaugesWithAreasAssignedTo";

        public override FogSelectionCompleter InstantiateSelectionCompleter ()
        {
            return new He7SelectionCompleter ();
        }

        protected override void InitializeCheckingSet ()
        {
            base.InitializeCheckingSet ();

            m_completionOptions.Add (new CheckableItem (AREAS_ASSIGNED_TO_PIPES,
                                                     Properties.Resources.AREAS_ASSIGNED_TO_PIPES));

            m_completionOptions.Add (new CheckableItem (RAINGAUGES_ASSIGNED_FROM_AREAS, 
                                                        Properties.Resources.RAINGAUGES_ASSIGNED_FROM_AREAS));
        }

        /// <summary>
        /// The cast expects the completer returned by InstantiateSelectionCompleter, and any other
        /// FogSelectionCompleter type throws InvalidCastException. Flags are only ever set to true
        /// here, and a missing option leaves them unchanged.
        /// </summary>
        protected override void CollectCompleteSelectionGuiSettings (FogSelectionCompleter selectionCompleter)
        {
            base.CollectCompleteSelectionGuiSettings (selectionCompleter);

            var selectAreasToPipes = m_completionOptions.TryGetValue (AREAS_ASSIGNED_TO_PIPES);
            if (selectAreasToPipes != null && selectAreasToPipes.Checked)
            {
                ((He7SelectionCompleter) selectionCompleter).AddAreasAssignedToPipes = true;
            }

            var selectRaingauges = m_completionOptions.TryGetValue (RAINGAUGES_ASSIGNED_FROM_AREAS);
            if (selectRaingauges != null && selectRaingauges.Checked)
            {
                ((He7SelectionCompleter)selectionCompleter).AddRaingaugesAssignedFromAreas = true;
            }
        }
    }
}
