/*
 * Inserts a batch of new features into the feature class of one named network element, building
 * each feature from one item of a typed parameter collection. For every item, a fresh feature
 * buffer is filled in three fixed stages: the optional ordinary mapper, the structure's dataset
 * row updater, and the optional critical overrider. Because the overrider runs last, its values
 * win over both earlier stages. All inserts share one insert cursor, and each new object id is
 * then handed to the element's object group.
 */
using System;
using System.Collections.Generic;

using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Network.Construction
{
	public class FogPredefinedNetworkItemConstructor<TParameters>
	{
		/// <summary>
		/// The name is only stored here and is looked up in Structure each time CreateNew runs.
		/// </summary>
		public FogPredefinedNetworkItemConstructor(string elementName)
		{
			ElementName = elementName;
		}

		public string ElementName { get; private set; }
		/// <summary>
		/// Must be assigned before CreateNew, which reads the element, the object group factory and
		/// the row updater from it.
		/// </summary>
		public IFogStructure Structure { get; set; }

		public void CreateNew(PredefinedNetworkItemParameterSet<TParameters> parameterSet)
		{
			IFogElement networkElement = Structure[ElementName];

			// One insert cursor serves the whole batch and is disposed when the loop ends or when
			// any stage throws. An empty Parameters sequence opens it and inserts nothing.
			using (FOGCursor cursor = FOGCursor.MakeInsertCursor(((IFogDataLayerSet) networkElement).ESRIFeatureClass))
			{
				foreach (TParameters elementParameters in parameterSet.Parameters)
				{
					ESRI.ArcGIS.Geodatabase.IFeatureBuffer featureBuffer = GdbUtils.CreateFeatureBuffer(((IFogDataLayerSet) networkElement).ESRIFeatureClass);
					
					if (parameterSet.OrdinaryParametersMapper != null)
					{
						parameterSet.OrdinaryParametersMapper(featureBuffer, networkElement, elementParameters);
					}

					Structure.ObjectGroupFactory.DatasetRowsUpdater.OnCreatingFeature(featureBuffer,
					                                                                  ((IFogDataLayerSet) networkElement).
					                                                                  	ESRIFeatureClass);
					
					if (parameterSet.CriticalParametersOverrider != null)
					{
						parameterSet.CriticalParametersOverrider(featureBuffer, networkElement, elementParameters);
					}

					// The buffer is inserted only after all three stages have written to it. The
					// returned object id is passed straight to the element's object group.
					int newFeatureObjectId = cursor.InsertFeature(featureBuffer);
					networkElement.FogObjectGroup.DisposeObject(newFeatureObjectId);
				}
			}
		}
	}

	/// <summary>
	/// Bundles the items to insert with the two callbacks that CreateNew applies to each of them.
	/// Either callback may be null and is then skipped.
	/// </summary>
	public class PredefinedNetworkItemParameterSet<TParameters>
	{
		public IEnumerable<TParameters> Parameters { get; set; }

		/// <summary>
		/// Оператор присваивания неключевых полей элемента.
		/// </summary>
		public Action<ESRI.ArcGIS.Geodatabase.IRowBuffer, IFogElement, TParameters> OrdinaryParametersMapper { get; set; }

		/// <summary>
		/// Оператор присваивания ключевых полей и внутренних полей элемента.
		/// Срабатывает после OrdinaryParametersMapper.
		/// </summary>
		public Action<ESRI.ArcGIS.Geodatabase.IRowBuffer, IFogElement, TParameters> CriticalParametersOverrider { get; set; }
	}
}
