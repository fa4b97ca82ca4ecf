/*
 * Common name, text and configurability for validation definitions; Name defaults to the concrete
 * class name, for example FogLayerValidationDefinition, and can be overwritten.
 */
using FOG.Interfaces;

namespace FOG.Project.Validation
{
    public abstract class FogAnyValidationDefinition : IFogAnyValidationDefinition
    {
        protected FogAnyValidationDefinition()
        {
            Name = GetType().Name;
        }

        #region Implementation of IFogAnyValidationDefinition

        public string Name { get; set; }

        public string Text { get; set; }

        public bool IsConfigurable { get; set; }

        #endregion Implementation of IFogAnyValidationDefinition
    }
}
