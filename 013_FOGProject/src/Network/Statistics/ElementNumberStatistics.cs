/*
 * Counts features for each element in the mapping and stores each count as a double under its
 * local name. CollectStatisticsData stores the structure in Structure, which the count helpers
 * read, and then walks the mapping. Pipes and manholes go through their own virtual helpers, which
 * subclasses may override. Every other element goes through AddElementCount.
 */
using System.Collections.Generic;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Network.Statistics
{
	public abstract class ElementNumberStatistics : NetworkStatisticsItem
	{
		protected ElementNumberStatistics(): base(Resources.ELEMENTS_NUMBER)
		{
			ResultName = Resources.ELEMENTS_NUMBER_GROUP;
		}

		/// <summary>
		/// Element names mapping onto local name
		/// </summary>
		protected IDictionary<string, string> ElementsNumberGroupItemsMapping { get; set; }

		public IFogStructure Structure { get; private set; }

		public override IDictionary<string, object> CollectStatisticsData(IFogStructure structure)
		{
			// This must be set first, because the helpers fetch their elements from Structure
			// rather than from a parameter.
			Structure = structure;
		    return ElementsNumberStatistics(CalculateForSelectionOnly);
		}

        private IDictionary<string, object> ElementsNumberStatistics(bool isSelectionStatistics)
        {
            IDictionary<string, object> data = new Dictionary<string, object>();

            // The mapping must be assigned by a subclass before collecting.
            foreach (var pair in ElementsNumberGroupItemsMapping)
            {
                int count;
                if (pair.Key == StructureConstants.Pipes.ELEMENT_NAME)
                {
                    count = AddPipesCount(isSelectionStatistics);
                }
                else if (pair.Key == StructureConstants.Manholes.ELEMENT_NAME)
                {
                    count = AddManholesCount(isSelectionStatistics);
                }
                else
                {
                    count = AddElementCount(Structure[pair.Key], isSelectionStatistics);
                }
                // The int count is boxed as a double, the same value type AreasNumberStatistics
                // stores. Add throws on a repeated local name.
                data.Add(pair.Value, (double)count);
            }

            return data;
        }

        protected virtual int AddPipesCount(bool isSelectionStatistics)
        {
            // The pipes element is used without a null or feature-layer check, so the structure
            // must contain it.
            var pipesElement = Structure[StructureConstants.Pipes.ELEMENT_NAME];
            if(isSelectionStatistics)
            {
                if(pipesElement.IsExistSelection)
                {
                    return pipesElement.SelectedFeatureCount;
                }
            } 
            else
            {
                return pipesElement.FeatureCount;
            }
            // Reached only in selection mode when there is no selection.
            return 0;
        }

        protected virtual int AddManholesCount(bool isSelectionStatistics)
        {
            // The manholes element is likewise used unchecked, and 0 comes back only for selection
            // mode without a selection.
            var manholesElement = Structure[StructureConstants.Manholes.ELEMENT_NAME];
            if (isSelectionStatistics)
            {
                if (manholesElement.IsExistSelection)
                {
                    return manholesElement.SelectedFeatureCount;
                }
            }
            else
            {
                return manholesElement.FeatureCount;
            }
            return 0;
        }

        protected virtual int AddElementCount(IFogElement element, bool isSelectionStatistics)
        {
            // Returns 0 for a null element, for a layer that is not a feature layer, or in
            // selection mode with no selection.
            var count = 0;
            if (element != null && element.IsFeatureLayer)
            {
                if (isSelectionStatistics)
                {
                    if (element.IsExistSelection)
                    {
                        count = element.SelectedFeatureCount;
                    }
                }
                else
                {
                    count = element.FeatureCount;
                }
            }
            return count;
        }
	}
}
