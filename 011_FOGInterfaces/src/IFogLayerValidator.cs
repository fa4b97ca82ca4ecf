using ESRI.ArcGIS.Carto;

namespace FOG.Interfaces
{
	/// <summary>
	/// Интерфейс, реализуя который, мы объявляем о возможности проверки слоев
	/// </summary>
	public interface IFogLayerValidator
	{
		/// <summary>
		/// Name of the layer this validator checks.
		/// </summary>
		string LayerName { get;set; }

		ILayerValidationResult ValidateLayer(IGeoFeatureLayer featureLayer, IFogProgressBar progressBar);

		/// <summary>
		/// Builds the layer to be validated.
		/// </summary>
		IFeatureLayer PrepareFeatureLayer();

		IFogElement ElementValidationLayerIsBasedOn { get; }

		/// <summary>
		/// Returns true when the layer must be rebuilt before it can be validated.
		/// </summary>
		bool IsLayerRequiringRecreate { get; }
	}
}
