/*
 * Creates the parameter dataset for a structure element. A static table maps each element name to
 * a dataset type, and that type is built by reflection with Structure as its single constructor
 * argument. Callers may also pass a type directly; both paths end in the same construction.
 */
using System;
using System.Collections.Generic;

using FOG.Project.HystemExtran7.SpecificObjects.Parameters.DefaultRunoffParameters;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Evaporations;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groups;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Hystem;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Kostra;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Pollutants;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Raingauge;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainSeries;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Rules;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.SoilType;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Streets;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Subcatchments;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Zebev;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters
{
    internal class He7ParameterDatasetFactory : IFogRowProviderDatasetFactory
    {
        public IFogStructure Structure { get; set; }

        static He7ParameterDatasetFactory()
        {
            // The table is built once by the static constructor and shared by every factory
            // instance. The initializer calls Add, so a duplicate element name among these
            // constants would make type initialization throw. The Subcatchments element maps to
            // He7SettlementTypeDataset.
            DefaultImplementationForElement = new Dictionary<string, Type>
            {
                {He7StructureConstants.DefaultRunoffParameters.ELEMENT_NAME, typeof (He7DefaultRunoffParametersDataset)},
                {He7StructureConstants.FlowPatterns.ELEMENT_NAME, typeof (He7DryWeatherFlowDataset)},
                {He7StructureConstants.Evaporation.ELEMENT_NAME, typeof (He7EvaporationDataset)},
                {He7StructureConstants.ExtranParameterSets.ELEMENT_NAME, typeof (He7ExtranDataset)},
                {He7StructureConstants.Groups.ELEMENT_NAME, typeof (He7GroupDataset)},
                {He7StructureConstants.HystemParameterSets.ELEMENT_NAME, typeof (He7HystemDataset)},
                {He7StructureConstants.Kostra.ELEMENT_NAME, typeof(He7KostraDataset)},
                {He7StructureConstants.Pollutants.ELEMENT_NAME, typeof (He7PollutantDataset)},
                {He7StructureConstants.Raingauge.ELEMENT_NAME, typeof (He7RaingaugeDataset)},
                {He7StructureConstants.RainSeries.ELEMENT_NAME, typeof (He7RainSerieDataset)},
                {He7StructureConstants.Rules.ELEMENT_NAME, typeof (He7RulesDataset)},
                {He7StructureConstants.RunoffParameters.ELEMENT_NAME, typeof (He7RunoffParametersDataset)},
                {He7StructureConstants.SoilTypes.ELEMENT_NAME, typeof (He7SoilTypeDataset)},
                {He7StructureConstants.Streets.ELEMENT_NAME, typeof (He7StreetsDataset)},
                {He7StructureConstants.Subcatchments.ELEMENT_NAME, typeof (He7SettlementTypeDataset)},
                {He7StructureConstants.ZebevParameterSets.ELEMENT_NAME, typeof (He7ZebevDataset)},
            };
        }

        /// <summary>
        /// Read only through TryGetValue below; only the static constructor uses the private
        /// setter.
        /// </summary>
        private static Dictionary<string, Type> DefaultImplementationForElement { get; set; }

        #region IFogRowProviderDatasetFactory Members

        public IFogRowProviderDataset CreateDataset(string elementName)
        {
            Type type;
            // A name that is not among the sixteen keys is reported as ArgumentOutOfRangeException
            // naming the parameter.
            if (!DefaultImplementationForElement.TryGetValue(elementName, out type))
            {
                throw new ArgumentOutOfRangeException("elementName", "Invalid element name");
            }
            return CreateDataset(type);
        }

        public IFogRowProviderDataset CreateDataset(Type implementationType)
        {
            if (implementationType == null)
            {
                throw new ArgumentNullException("implementationType");
            }
            // Each mapped type needs a public constructor that takes the structure, or Activator
            // throws MissingMethodException. Structure must be set before this call, since its
            // current value is what the dataset receives.
            return (IFogRowProviderDataset)Activator.CreateInstance(implementationType, Structure);
        }

        #endregion
    }
}
