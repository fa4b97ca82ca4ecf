/*
 * Validation definition for a titled list of layer validators; the public constructor marks it
 * configurable, with configurable error-layer construction and as needing layer recreation, while
 * error-layer construction itself stays off.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.Validation
{
    public class FogLayerValidationDefinition : FogAnyValidationDefinition, IFogLayerValidationDefinition2
    {
        private FogLayerValidationDefinition()
        {
            Validators = new List<IFogLayerValidator>();
        }

        public FogLayerValidationDefinition(string title, params IFogLayerValidator[] validators) : this()
        {
            IsConfigurable = true;
            IsErrorLayerConstructionConfigurable = true;
            IsLayerRequiringRecreate = true;
            Title = title;
            ((List<IFogLayerValidator>)Validators).AddRange(validators);
        }

        #region Implementation of IFogLayerValidationDefinition

        public string Title { get; set; }

        public bool IsLayerRequiringRecreate { get; set; }

        public bool IsErrorLayerConstructionConfigurable { get; set; }

        public bool IsErrorLayerConstructionOn { get; set; }

        public IList<IFogLayerValidator> Validators { get; private set; }

        #endregion Implementation of IFogLayerValidationDefinition
    }
}
