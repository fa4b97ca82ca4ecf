/*
 * Keeps a collection of parameter sets indexed by element name and by concrete type, with bulk
 * load, save and abort that visit the sets in the order they were added. Derived classes fill the
 * collection in Initialize through Add and set Structure. Save raises ParametersModified after
 * every set has been saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters.Errors;

namespace FOG.Project.SpecificObjects.Parameters
{
    public abstract class FogParameterSets : IFogParameterSets
    {
        protected FogParameterSets()
        {
            Sets = new List<IFogParameterSet>();
            SetsByElementName = new Dictionary<string, IFogParameterSet>();
            SetsByType = new Dictionary<Type, IFogParameterSet>();
        }

        public abstract void Initialize(IFogStructure structure);

        private IList<IFogParameterSet> Sets { get; set; }
        private IDictionary<string, IFogParameterSet> SetsByElementName { get; set; }
        private IDictionary<Type, IFogParameterSet> SetsByType { get; set; }

        protected IFogStructure Structure { get; set; }

        /// <summary>
        /// Both keys must be unique. The element name is registered first, so a duplicate name
        /// throws before anything is stored, while a duplicate runtime type throws after the name
        /// is already in SetsByElementName but before the set is added to Sets.
        /// </summary>
        protected void Add(IFogParameterSet parameterSet)
        {
            SetsByElementName.Add(parameterSet.ElementName, parameterSet);
            SetsByType.Add(parameterSet.GetType(), parameterSet);
            Sets.Add(parameterSet);
        }

        /// <summary>
        /// Both indexers return null for an unknown key instead of throwing.
        /// </summary>
        public IFogParameterSet this[string elementName] => SetsByElementName.TryGetValue(elementName, out IFogParameterSet ret) ? ret : null;
        public IFogParameterSet this[Type parameterSetType] => SetsByType.TryGetValue(parameterSetType, out IFogParameterSet ret) ? ret : null;

        /// <summary>
        /// Calls LoadIgnoringErrors on every set and keeps only results whose IsError is true, so
        /// an empty array means every set loaded cleanly.
        /// </summary>
        public IFogParameterSetLoadingError[] LoadSuppressingExceptions()
        {
            var loadingErrors = new List<IFogParameterSetLoadingError>();
            foreach (var parameterSet in this)
            {
                var loadingError = parameterSet.LoadIgnoringErrors();
                if (loadingError.IsError)
                {
                    loadingErrors.Add(loadingError);
                }
            }
            return loadingErrors.ToArray();
        }

        public void Load()
        {
            foreach (var parameterSet in this)
            {
                parameterSet.Load();
            }
        }

        /// <summary>
        /// The event fires only if no set throws while saving, and it fires even when no set
        /// reported a change, because the bool results of the saves are not used.
        /// </summary>
        public void Save()
        {
            DoSave();
            OnParametersModified();
        }

        private void DoSave()
        {
            foreach (var parameterSet in this)
            {
                parameterSet.Save();
            }
        }

        public event EventHandler ParametersModified;

        private void OnParametersModified()
        {
            ParametersModified?.Invoke(this, EventArgs.Empty);
        }

        public void Abort()
        {
            foreach (var parameterSet in this)
            {
                parameterSet.Abort();
            }
        }

        public IEnumerator<IFogParameterSet> GetEnumerator()
        {
            return Sets.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// When no parameter set covers the element name, the IDs are read straight from the
        /// element's table using its ID field index.
        /// </summary>
        public IEnumerable<string> GetElementIds(string elementName)
        {
            var parameterSet = this[elementName];
            if (parameterSet != null)
            {
                return parameterSet.Ids;
            }

            var element = Structure[elementName];
            return element.ESRITable.GetValuesFromTable<string>(null, element.Fields.IDField.ESRIIndex, true);
        }
    }
}
