/*
 * Abstract base for validators that report problems as an error map layer rather than per object.
 * Subclasses supply ValidateLayer, and the layer they fill comes from PrepareFeatureLayer as an
 * empty feature layer. The object-level validator members are stubs here: no field is ever claimed
 * and every object check returns null.
 */
using System;
using ESRI.ArcGIS.Carto;
using FOG.Interfaces;

namespace FOG.Project.Validation.Layers
{
    public abstract class FogErrorLayerValidator : IFogValidator, IFogLayerValidator, IFogObjectValidator
    {
        /// <summary>
        /// A null structure is rejected here, so subclasses can use Structure without checking it.
        /// </summary>
        protected FogErrorLayerValidator(IFogStructure structure)
        {
            if (structure == null) throw new ArgumentNullException("structure");
            Structure = structure;
            LayerName = null;
        }

        protected IFogStructure Structure { get; set; }

        public string LayerName { get; set; }

        public abstract ILayerValidationResult ValidateLayer(IGeoFeatureLayer featureLayer, IFogProgressBar progressBar);

        public IFeatureLayer PrepareFeatureLayer()
        {
            return new FeatureLayerClass();
        }

        /// <summary>
        /// Null by default, which makes IsLayerRequiringRecreate true. Subclasses that validate an
        /// element's own features override it.
        /// </summary>
        public virtual IFogElement ElementValidationLayerIsBasedOn
        {
            get { return null; }
        }

        public bool IsLayerRequiringRecreate
        {
            get { return ElementValidationLayerIsBasedOn == null; }
        }

        /// <summary>
        /// Always false, so this validator is never asked to check individual fields.
        /// </summary>
        public bool CanValidateElementField(string fogElementName, string fogFieldName)
        {
            return false;
        }

        public IFogValidationResult ValidateObject(IFogObject sender, string propertyName, object value)
        {
            return null;
        }

        public IFogValidationResult ValidateWithPredefinedValues(IFogObject sender, string propertyName,
            object value, IFOGValuesDictionary predefinedValues)
        {
            return null;
        }
    }
}
