/*
 * Routes geometry validation for a set of elements down one of two paths. When only selected
 * features count, each element's feature layer goes to a layer validator that is told to honour
 * the selection; otherwise each element's feature class goes to a class validator that checks it
 * whole. Both paths use the same extent and progress bar, and both end by calling
 * ValidateCanceledOnce on the progress bar after the validator returns.
 */
using AG = ESRI.ArcGIS.Geometry;
using GDB = ESRI.ArcGIS.Geodatabase;
using FOG.Common.Utilities.Quick;
using FOG.Interfaces;
using ESRI.ArcGIS.Carto;
using System.Linq;

namespace FOG.Project.Network
{
    /// <summary>
    /// Provides geometry validation for <see cref="IFogElement"/> that contains geometry and implements <see cref="ESRI.ArcGIS.Geodatabase.IFeature" /> interface.
    /// </summary>
    public class FogElementGeometryValidator : IFogElementGeometryValidator
    {
        public void Validate(IFogElement[] elements, IFogProgressBar progressBar, AG.IEnvelope extend, bool onlySelectedFeatures)
        {
            if (onlySelectedFeatures)
            {
                // Select keeps element order, so layer i belongs to element i; the class path
                // below does the same with feature classes.
                var layers = elements.Select(e => e.ESRIFeatureLayer).ToArray();
                this.Validate(layers, progressBar, extend, true);
            }
            else
            {
                var featureClasses = elements.Select(e => e.ESRIFeatureClass).ToArray();
                this.Validate(featureClasses, progressBar, extend);
            }
        }

        public void Validate(GDB.IFeatureClass[] featureClasses, IFogProgressBar progressBar, AG.IEnvelope extend)
        {
            var validator = new FeatureClassGeometryValidator();
            validator.Validate(featureClasses, progressBar, extend);
            progressBar.ValidateCanceledOnce();
        }

        public void Validate(IFeatureLayer[] featureLayers, IFogProgressBar progressBar, AG.IEnvelope extend, bool selectedFeaturesOnly)
        {
            var validator = new FeatureLayerGeometryValidator();
            validator.Validate(featureLayers, progressBar, extend, selectedFeaturesOnly);
            progressBar.ValidateCanceledOnce();
        }
    }
}
