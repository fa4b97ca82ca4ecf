/*
 * Base dataset for objects that depend on a pollutant and need generated IDs.
 * CreateStandardParameters makes a new item, gives it an ID not used by the dataset's current
 * Items, and then lets the subclass copy the pollutant's values into it through
 * ResetCustomPollutantToMain.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.SpecificObjects
{
    internal abstract class He7PollutantBasedDependentDataset<T> : FogDependentSpecificObjectDataset<T>
        where T : class, IFogObservableRowProvider, IDistinguishable, IRenamable
    {
        private UniqueItemIdRepository UniqueIdRepository { get; set; }
        
        public ReadOnlyCollection<IFogSpecialObjectTableColumn> Columns { get; protected set; }
        protected abstract void ResetCustomPollutantToMain(T customPollutant, IHe7Pollutant pollutant);

        protected He7PollutantBasedDependentDataset(IFogStructure structure) : base(structure)
        {
            // The ID generator uses an empty prefix and a start suffix of 100.
            UniqueIdRepository = new UniqueItemIdRepository
                                                      {
                                                          Prefix = string.Empty,
                                                          StartSuffix = 100,
                                                      };
        }

        public T CreateStandardParameters(IHe7Pollutant pollutant)
        {
            // A null pollutant is rejected before any item is created.
            if (pollutant == null)
            {
                throw new ArgumentNullException("pollutant");
            }

            T newItem = CreateNewItem();
            // The repository is pointed at the current Items on every call, so each generated ID
            // is checked against what the dataset holds now.
            UniqueIdRepository.Items = Items.Cast<IDistinguishable>();
            string newItemId = UniqueIdRepository.GenerateNewUniqueId();
            newItem.AssignId(newItemId);
            // The ID is assigned first; the subclass then fills in the pollutant values.
            ResetCustomPollutantToMain(newItem, pollutant);
            return newItem;
        }
    }
}
