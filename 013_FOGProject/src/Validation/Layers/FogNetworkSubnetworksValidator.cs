/*
 * Checks the pipe network for subnetworks by handing the layer and progress bar to a
 * SubnetworksDetector, which updates the layer. The detector's count of subnetworks with an issue
 * becomes the invalid item count, and its update result becomes AbleToValidate.
 */
using ESRI.ArcGIS.Carto;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Network;

namespace FOG.Project.Validation.Layers {
	public class FogNetworkSubnetworksValidator : FogErrorLayerValidator {
		
		public FogNetworkSubnetworksValidator(IFogStructure structure) : base(structure) { }

		public override ILayerValidationResult ValidateLayer(IGeoFeatureLayer featureLayer, IFogProgressBar progressBar) {
			SubnetworksDetector subnetworksDetector = GetSubnetworkDetector();
			subnetworksDetector.ProgressBar = progressBar;
			bool isAbleToValidate = subnetworksDetector.UpdateSubnetworksLayer(featureLayer);
			return new LayerValidationResult {
				InvalidItemsCount = subnetworksDetector.SubnetworksCountWithIssue, 
				AbleToValidate = isAbleToValidate,
			};
		}

		public override IFogElement ElementValidationLayerIsBasedOn => Structure["Pipe"];

		/// <summary>
		/// Virtual so a subclass can supply another detector; each call builds a new detector over
		/// the same structure.
		/// </summary>
		protected virtual SubnetworksDetector GetSubnetworkDetector() {
			return new SubnetworksDetector(Structure);
		}
	}
}
