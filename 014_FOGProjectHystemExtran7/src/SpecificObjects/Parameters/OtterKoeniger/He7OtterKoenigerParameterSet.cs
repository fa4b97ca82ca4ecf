/*
 * The parameter set for this model element. It holds a main dataset and an event dataset that is
 * registered as dependent on it. CreateEssentialComponents builds both from the base Structure, so
 * EventDataset stays null until that call has run.
 */
using System;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.OtterKoenigerEvent;
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.OtterKoeniger
{
    internal sealed class He7OtterKoenigerParameterSet : FogParentDatasetParameterSet<IHe7OtterKoeniger>, IHe7OtterKoenigerParameterSet
    {
        public He7OtterKoenigerParameterSet()
        {
            base.ElementName = He7StructureConstants.OtterKoenigerParameterSet.ELEMENT_NAME;
            base.DisplayName = Properties.Resources.PARAMETERS_OTTERKOENIGER;
            Category = Properties.Resources.PARAMETERS_CATEGORY_SIMULATION_PARAMETERS;
        }

        /// <summary>
        /// Set only in CreateEssentialComponents; null before that call.
        /// </summary>
        public IFogDependentSpecificObjectDataset<IHe7OtterKoenigerEvent> EventDataset { get; private set; }

        protected override void CreateEssentialComponents()
        {
            base.CreateEssentialComponents();
            // Both datasets need base.Structure, so the base components are created first.
            Dataset = new He7OtterKoenigerDataset(base.Structure);
            EventDataset = new He7OtterKoenigerEventDataset(base.Structure);
            // Registered as dependent so the base set can manage the event dataset with its
            // parent.
            AddDependentDataset(EventDataset);
        }

        public override IFogParameterControl CreateControl()
        {
            return new He7ParameterControl();
        }

        public static DateTime GetDefaultRainBegin()
        {
            // Midnight of today in local time: a call at 14:35 returns the same date at 00:00:00.
            DateTime now = DateTime.Now;
            return new DateTime(now.Year, now.Month, now.Day,0,0,0);
        }

        /// <summary>
        /// An explicit interface member that exposes the inherited Dataset under the type the
        /// interface requires.
        /// </summary>
        IFogUniqueIdRowProviderDataset<IHe7OtterKoeniger> IHe7OtterKoenigerParameterSet.Dataset
        {
            get { return Dataset; }
        }
    }
}
