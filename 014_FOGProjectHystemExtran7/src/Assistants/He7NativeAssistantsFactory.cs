/*
 * Creates assistants and dialog workflows for one structure. Each method builds a new instance on
 * every call, passing the structure given to the constructor.
 */
using FogHeInterfaces;

namespace FOG.Project.HystemExtran7.Assistants
{
    internal class He7NativeAssistantsFactory : IHe7NativeAssistantsFactory
    {
        public He7NativeAssistantsFactory(FOG.Interfaces.IFogStructure structure)
        {
            Structure = structure;
        }

        /// <summary>
        /// Set only by the constructor and handed unchanged to every assistant created.
        /// </summary>
        private FOG.Interfaces.IFogStructure Structure
        {
            get;
            set;
        }

        public IHe7NativeAssistant CreatePointSourceCreationAssistant()
        {
            return new He7CreatePointSourceAssistant(Structure);
        }
        public IHe7NativeAssistant CreateEvaporationAssistant()
        {
            return new He7EvaporationAssistant(Structure);
        }
        public IHe7NativeAssistant CreateFlowPatternAssistant()
        {
            return new He7FlowPatternAssistant(Structure);
        }
        public IHe7NativeAssistant CreateRunoffConcentrationAssistant()
        {
            return new He7RunoffConcentrationAssistant(Structure);
        }
        public IHe7NativeAssistant CreateRunoffParametersAssistant()
        {
            return new He7RunoffParameterAssistant(Structure);
        }
        public IHe7NativeAssistant CreateSoilClassAssistant()
        {
            return new He7SoilClassAssistant(Structure);
        }
        public IHe7NativeAssistant CreatePipeLossAssistant()
        {
            return new He7PipeLossAssistant(Structure);
        }

        /// <summary>
        /// The concrete type also implements IHe7CrossSectionWorkflow and offers RunForSection to
        /// preselect an open channel section.
        /// </summary>
        public IHe7NativeAssistant CreateOpenChannelWorkflow()
        {
            return new He7OpenChannelDialogWorkflow(Structure);
        }

        public IHe7NativeAssistant CreateSpecialCrossSectionsWorkflow()
        {
            return new He7CrossSectionDialogWorkflow(Structure);
        }

        public IHe7NativeAssistant CreateDesignRainAssistant()
        {
            return new He7DesignRainAssistant(Structure);
        }

        public IHe7NativeAssistant CreateDryWeatherCatchmentAssistant()
        {
            return new He7DryWeatherCatchmentAssistant(Structure);
        }

        public IHe7NativeAssistant CreateImportKostraAssistant()
        {
            return new He7ImportKostraAssistant(Structure);
        }
        public IHe7NativeAssistant CreateLongitudinalSectionConfigurationWorkflow()
        {
            return new He7LongitudinalSectionConfigurationDialogWorkflow(Structure);
        }

        public IHe7NativeAssistant CreateLongitudinalSectionDefinitionWorkflow()
        {
            return new He7LongitudinalSectionDefinitionDialogWorkflow(Structure);
        }

        /// <summary>
        /// The returned workflow opens a modeless form, so its Run returns while the form is still
        /// open. It also implements INetzansichtSelectedNodeAndLink for passing selected manholes
        /// and pipes into the open model.
        /// </summary>
        public IHe7NativeAssistant CreateMeasurementDataWorkflow()
        {
            return new He7MeasurementDataDialogWorkflow(Structure);
        }
        public IHe7NativeAssistant CreateCatchmentAssistant()
        {
            return new He7CatchmentAssistant(Structure);
        }
        public IHe7NativeAssistant CreateFlatConceptAssistant()
        {
            return new HeFlatConceptAssistant(Structure);
        }

        public IHe7NativeAssistant CreateStormEventLibraryAssistant()
        {
            return new HeStormEventLibraryAssistant(Structure);
        }

        public IHe7NativeAssistant CreateRiskClassAssistant()
        {
            return new HeRiskClassAssistant(Structure);
        }
    }
}
