using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Project.Validation
{
    /// <summary>
    /// Validation definition implementation 
    /// </summary>
    public sealed class FogValidationDefinition : FogAnyValidationDefinition, IFogValidationDefinition, IFogLayerValidationDefinition, IFogObjectValidationDefinition
    {
        /// <summary>
        /// By default a definition is configurable, warns during object editing and builds an error
        /// layer.
        /// </summary>
        private FogValidationDefinition()
        {
            Validators = new List<IFogValidator>();
            IsConfigurable = true;
            IsObjectEditingWarningConfigurable = true;
            IsErrorLayerConstructionConfigurable = true;
            IsObjectEditingWarningsOn = true;
            IsErrorLayerConstructionOn = true;
        }

        public FogValidationDefinition(string name, string text, params IFogValidator[] validators)
            : this()
        {
            Name = name;
            Text = text;
            ((List<IFogValidator>)Validators).AddRange(validators);
        }

        public FogValidationDefinition(string text, params IFogValidator[] validators)
            : this()
        {
            // The name falls back to the first validator's type name, so at least one validator
            // must be passed or First throws.
            Name = validators.First().GetType().Name;
            Text = text;
            ((List<IFogValidator>)Validators).AddRange(validators);
        }

        /// <summary>
        /// Internal definitions have no text, cannot be configured and build no error layer, but
        /// keep object editing warnings on.
        /// </summary>
        private FogValidationDefinition(params IFogValidator[] validators)
            : this()
        {
            Text = null;
            ((List<IFogValidator>)Validators).AddRange(validators);
            IsConfigurable = false;
            IsErrorLayerConstructionConfigurable = false;
            IsErrorLayerConstructionOn = false;
        }

        public static FogValidationDefinition CreateInternalObjectValidator(params IFogValidator[] validators)
        {
            return new FogValidationDefinition(validators);
        }

        public static FogValidationDefinition LayerOnly(string text, params IFogValidator[] validators)
        {
            var name = validators.First().GetType().Name;
            return LayerOnly(name, text, validators);
        }

        /// <summary>
        /// Layer-only definitions still build error layers but never warn while editing objects.
        /// </summary>
        public static FogValidationDefinition LayerOnly(string name, string text, params IFogValidator[] validators)
        {
            var newSet = new FogValidationDefinition(name, text, validators)
            {
                IsObjectEditingWarningConfigurable = false,
                IsObjectEditingWarningsOn = false
            };
            return newSet;
        }

        public static FogValidationDefinition ObjectOnlyAlwaysOn(params IFogValidator[] validators)
        {
            return ObjectOnlyAlwaysOn(string.Empty, validators);
        }

        public static FogValidationDefinition ObjectOnlyAlwaysOn(string text, params IFogValidator[] validators)
        {
            var name = validators.First().GetType().Name;
            return ObjectOnlyAlwaysOn(name, text, validators);
        }

        /// <summary>
        /// Object-only definitions always warn while editing, cannot be configured and never build
        /// an error layer.
        /// </summary>
        public static FogValidationDefinition ObjectOnlyAlwaysOn(string name, string text, params IFogValidator[] validators)
        {
            var newSet = new FogValidationDefinition(name, text, validators)
            {
                IsConfigurable = false,
                IsErrorLayerConstructionConfigurable = false,
                IsErrorLayerConstructionOn = false
            };
            return newSet;
        }

        /// <summary>
        /// Value indicating that this validation definition is configurable for object editing warnings.
        /// </summary>
        public bool IsObjectEditingWarningConfigurable { get; set; }

        /// <summary>
        /// Value indicating that you want tracing of this validations object as well.
        /// </summary>
        public bool IsObjectEditingWarningsOn { get; set; }

        /// <summary>
        /// Value indicating that this validation definition is configurable as an online error layer generator.
        /// </summary>
        public bool IsErrorLayerConstructionConfigurable { get; set; }

        /// <summary>
        /// Value indicating that the online error layer generator should use this validation definition to 
        /// construct its layer.
        /// </summary>
        public bool IsErrorLayerConstructionOn { get; set; }

        /// <summary>
        /// Gets the validators for this set.
        /// </summary>
        /// <value>
        /// The validators.
        /// </value>
        public IList<IFogValidator> Validators { get; private set; }

        /// <summary>
        /// Every validator must also implement IFogLayerValidator, or the cast throws when this
        /// list is read; each read returns a new copy.
        /// </summary>
        IList<IFogLayerValidator> IFogLayerValidationDefinition.Validators
        {
            // creating a new list here to convert the objects. This is not an optimal
            // solution
            get { return Validators.Cast<IFogLayerValidator>().ToList(); }
        }

        /// <summary>
        /// Every validator must implement IFogObjectValidator for this cast to succeed; changes to
        /// the returned copy are not kept.
        /// </summary>
        IList<IFogObjectValidator> IFogObjectValidationDefinition.Validators
        {
            get { return Validators.Cast<IFogObjectValidator>().ToList(); }
        }
    }

}
