/*
 * Sets the common shape of parameter sets. Initialize stores the structure, then runs
 * CreateEssentialComponents and then OnInitialized. He7SingleDatasetParameterSet backs a set with
 * one unique-id dataset: it loads, saves and aborts through that dataset. It also takes its ids
 * from the dataset and its maximum id length from the element's id field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Common;
using FOG.Project.GUI.RowProviderStrategies;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters
{
    public abstract class He7ParameterSet : IFogParameterSet
    {
        public abstract void Load();

        public abstract void Save();

        public abstract void Abort();

        public abstract IFogParameterControl CreateControl();

        public string ElementName { get; protected set; }

        public string Category { get; protected set; }

        public string DisplayName { get; protected set; }

        protected IFogStructure Structure { get; private set; }

        public void Initialize(IFogStructure structure)
        {
            Structure = structure;
            // Components are created first so OnInitialized overrides can rely on them. For
            // example, a derived set subscribes to its dataset's events there.
            CreateEssentialComponents();
            OnInitialized();
        }

        protected virtual void CreateEssentialComponents()
        {
        }

        protected virtual void OnInitialized()
        {
        }

        public abstract IEnumerable<string> Ids { get; }

        public int ApplyingPriority { get; set; }

        public IFogParameterSets Parent { get; set; }

        public event EventHandler SynchronizedWithDatabase;

        protected void OnSynchronizedWithDatabase()
        {
            if (SynchronizedWithDatabase != null)
            {
                SynchronizedWithDatabase(this, EventArgs.Empty);
            }
        }

        public abstract int MaxIdLength { get; }
    }

    public abstract class He7SingleDatasetParameterSet<T> : He7ParameterSet, IFogIndependentParameterSet<T>
        where T : IFogRowProvider, IRenamable
    {
        public IFogUniqueIdRowProviderDataset<T> Dataset { get; protected set; }

        public override int MaxIdLength
        {
            // The limit is the length of the element's id field in the geodatabase.
            get { return Structure[ElementName].Fields.IDField.ESRIField.Length; }
        }

        public override void Load()
        {
            Dataset.LoadData();
        }

        public override void Save()
        {
            Dataset.SaveData();
        }

        public override void Abort()
        {
            // Aborting reloads the dataset the same way Load does.
            Dataset.LoadData();
        }

        public override IEnumerable<string> Ids
        {
            get
            {
                // The query is deferred, so it reflects Dataset.Items at the time it is
                // enumerated.
                return from item in Dataset.Items
                       select item.Row.ID;
            }
        }

        /// <summary>
        /// The explicit implementation hands the interface the same dataset.
        /// </summary>
        IFogUniqueIdRowProviderDataset<T> IFogIndependentParameterSet<T>.Dataset
        {
            get { return Dataset; }
        }
    }

    public class He7ParametersListToControlMediator<T> : FogParametersListToControlMediator<T>
        where T : class, IFogParameter
    { }
}
