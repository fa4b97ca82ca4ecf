/*
 * Runs the He7 variant of the longitudinal profile dataset. It installs He7 table row
 * descriptions, and builds copies through CreateCompatibleInstance so every clone is again an He7
 * dataset. Whenever the maximum envelope changes, it copies the end manholes' top levels into each
 * pipe's first structure if that structure depends on top level.
 */
using FOG.Common;
using FOG.GraphControls;
using FOG.GraphControls.ConstructPrimitive;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.Structures
{
    internal class He7LongitudinalProfileDataset : LongitudinalProfileDataset
    {
        public He7LongitudinalProfileDataset() : base()
        {
            this.CommonTableAttributes = new He7ProfileTableRowDescriptions();
        }

        public override ILongitudinalProfileDataset ShallowClone()
        {
            // Both ShallowClone and Clone start from CreateCompatibleInstance; they differ only in
            // calling ShallowAssignFrom instead of AssignFrom.
            ILongitudinalProfileDataset soulCopy = CreateCompatibleInstance();
            soulCopy.ShallowAssignFrom(this);
            return soulCopy;
        }

        protected override ILongitudinalProfileDataset CreateCompatibleInstance()
        {
            return new He7LongitudinalProfileDataset();
        }

        protected override ILongitudinalProfileTableAttributes ConstructLayoutTableRowDescriptions()
        {
            return new He7LayoutProfileTableRowDescriptions();
        }

        public override ILongitudinalProfileDataset Clone()
        {
            ILongitudinalProfileDataset clone = CreateCompatibleInstance();
            clone.AssignFrom(this);
            return clone;
        }

        protected override void OnMaxEnvelopeChanged()
        {
            base.OnMaxEnvelopeChanged();

            // Weir top levels must align with the top level and can be integrated here
            for (int i = 0; i < Pipes.Count; i++)
            {
                IPipeObject pipeObject = Pipes[i];
                
                IManholeObject manholeObject = Manholes[i];
                // Pipe i runs from manhole i to manhole i + 1, so Manholes must hold at least
                // Pipes.Count + 1 entries; with 3 pipes the loop reads manholes 0 to 3.
                IManholeObject toManhole = Manholes[i + 1];

                // Only the first structure of each pipe is checked; later structures keep their
                // top levels unchanged.
                if (pipeObject.Structures.Count > 0 && 
                    pipeObject.Structures[0] is IHe7TopLevelDependentStructure)
                {
                    IHe7TopLevelDependentStructure topLevelDependentWeir =
                        (IHe7TopLevelDependentStructure)pipeObject.Structures[0];

                    topLevelDependentWeir.FromTopLevel = manholeObject.TopLevelMax;
                    topLevelDependentWeir.ToTopLevel = toManhole.TopLevelMax;
                }
            }
        }
    }
}
