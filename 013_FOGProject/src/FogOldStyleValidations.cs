/*
 * Keeps an ordered list of layer validation definitions that callers append to and read back
 * through Definitions and DefinitionsCount.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.Validation;

namespace FOG.Project
{
    public class FogOldStyleValidations : IFogOldStyleValidations, IFogOldStyleValidationsEdit
    {
        private readonly List<IFogLayerValidationDefinition> m_errorCheckingItems = new List<IFogLayerValidationDefinition>();

        public IFogStructure Structure { get; set; }

        public void Add(IFogLayerValidationDefinition validationDefinition)
        {
            m_errorCheckingItems.Add(validationDefinition);
        }

        /// <summary>
        /// Casts to the concrete FogLayerValidationDefinition to clear its recreate flag, so any
        /// other implementation of the interface throws InvalidCastException here and is not added.
        /// </summary>
        public void AddNotRecreatable(IFogLayerValidationDefinition validationDefinition)
        {
            ((FogLayerValidationDefinition)validationDefinition).IsLayerRequiringRecreate = false;
            m_errorCheckingItems.Add(validationDefinition);
        }

        public IEnumerable<IFogLayerValidationDefinition> Definitions { get { return m_errorCheckingItems; } }

        public int DefinitionsCount { get { return m_errorCheckingItems.Count; } }
    }
}
