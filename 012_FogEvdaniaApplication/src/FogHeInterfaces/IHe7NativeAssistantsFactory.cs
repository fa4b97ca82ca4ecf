namespace FogHeInterfaces
{
	/// <summary>
	/// Creates the assistants and dialog workflows of one project; each call gives a new one.
	/// </summary>
	public interface IHe7NativeAssistantsFactory
	{
		IHe7NativeAssistant CreatePointSourceCreationAssistant();
		IHe7NativeAssistant CreateEvaporationAssistant();
		IHe7NativeAssistant CreateFlowPatternAssistant();
		IHe7NativeAssistant CreateRunoffConcentrationAssistant();
		IHe7NativeAssistant CreateRunoffParametersAssistant();
		IHe7NativeAssistant CreateSoilClassAssistant();
		IHe7NativeAssistant CreatePipeLossAssistant();
		IHe7NativeAssistant CreateOpenChannelWorkflow();
		IHe7NativeAssistant CreateSpecialCrossSectionsWorkflow();
		IHe7NativeAssistant CreateDesignRainAssistant();
		IHe7NativeAssistant CreateDryWeatherCatchmentAssistant();
		IHe7NativeAssistant CreateImportKostraAssistant();
		IHe7NativeAssistant CreateLongitudinalSectionConfigurationWorkflow();
		IHe7NativeAssistant CreateLongitudinalSectionDefinitionWorkflow();
		IHe7NativeAssistant CreateMeasurementDataWorkflow();
		IHe7NativeAssistant CreateCatchmentAssistant();
		IHe7NativeAssistant CreateFlatConceptAssistant();
		IHe7NativeAssistant CreateStormEventLibraryAssistant();
		IHe7NativeAssistant CreateRiskClassAssistant();
	}
}
