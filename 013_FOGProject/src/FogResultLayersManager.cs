/*
 * Builds and maintains a single named group layer in the ArcMap map that holds the project's
 * result layers, driven by a collection of result-layer descriptions. CreateLayers first captures
 * the group's current child layers by name and then removes the group, so that the layer
 * constructors can reuse the earlier layer objects. It then rebuilds the group only when at least
 * one description is visible and backed by data. SynchronizeWithTOC runs the other way: it copies
 * the group's current contents back into each description's IsVisible flag. RefreshMap, the
 * removal method and the constructors all locate the group through ResultGroupLayerName, so
 * changing that name between calls loses track of an existing group.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.Results.ResultLayers;
using FOG.Project.ExportImport.ResultLayers;
using FOG.Common.Properties;

namespace FOG.Project
{
	public class FogResultLayersManager : IFOGResultLayerManager
	{
		protected static readonly string MANHOLE_ELEMENT_NAME = "Manhole";
		protected static readonly string PIPE_ELEMENT_NAME = "Pipe";

		private static string DEFAULT_RESULT_GROUP_LAYER_NAME => Resources.DEFAULT_RESULT_GROUP_LAYER_NAME;
		protected IFogProject m_project;
		protected ApplicationContext m_appContext;

		public FogResultLayersManager(IFogProject project)
		{
			// The group name starts as the resource default and can be replaced through the public
			// setter; every lookup, deletion and creation below uses its current value.
			ResultGroupLayerName = DEFAULT_RESULT_GROUP_LAYER_NAME;
			m_project = project;
			m_appContext = new ApplicationContext(project.Structure.Application);
			ResultLayers = new FogResultLayerCollection();
			// The three constructors share the project structure; the histogram constructor is
			// handed to the standard constructor before each standard layer is built.
			HistogramConstructor = new FogHystogramConstructor
				{Structure = project.Structure};
			StandardLayerConstructor = new FogStandardResultLayerConstructor
				{Structure = project.Structure};
			DynamicLayerConstructor = new FogDynamicResultLayerConstructor
				{Structure = project.Structure};
		}

		public string ResultGroupLayerName { get; set; }

		protected FogHystogramConstructor HistogramConstructor { get; set; }

		protected FogStandardResultLayerConstructor StandardLayerConstructor { get; set; }

		protected FogDynamicResultLayerConstructor DynamicLayerConstructor { get; set; }

		protected void CreateLayers(IFogResultLayerCollection resultLayerCollection)
		{
			// Existing layers must be read before the group is deleted, because after deletion
			// they can no longer be found by name and could not be passed to the constructors for
			// reuse.
			var existingLayers = CollectExistingLayers();
			RemoveResultGroupLayer();

			// When nothing visible has data, the old group stays removed and no new group is
			// added, so the map ends up with no result group at all.
			if (HasVisibleResultLayers(resultLayerCollection))
			{
				var resultGroupLayer = CartoUtils.CreateGroupLayer(ResultGroupLayerName, true, true);
				using (IFogProgressBar bar = new ArcMapStatusBarProgressBar(m_appContext.Application.StatusBar))
				{
					// The bar's total is LayersCount, and it advances once per description whether
					// or not that description produced a layer.
					bar.Initialize(Resources.CONSTRUCTING_RESULT_LAYERS, resultLayerCollection.LayersCount);
					foreach (var description in resultLayerCollection.Values)
					{
						AddResultLayerToGroup(resultGroupLayer, description, existingLayers);
						bar.Step();
					}
				}

				// A group whose descriptions were all invisible or failed to construct has no
				// children and is not added to the map.
				if (resultGroupLayer != null && ((ICompositeLayer)resultGroupLayer).Count > 0)
				{
					m_appContext.DefaultMapContext.Map.AddLayer(resultGroupLayer);
				}

				RefreshMap();
				m_appContext.MxDocument.UpdateContents();
			}
		}

		public void CreateLayers()
		{
			CreateLayers(ResultLayers);
		}

		public virtual void RefreshMap()
		{
			// Only a visible group that has children is refreshed, and the refresh is issued for
			// its last child layer.
			IGroupLayer resultGroupLayer = m_appContext.DefaultMapContext.FindGroupLayer(ResultGroupLayerName);
			if (resultGroupLayer != null
				&& resultGroupLayer.Visible)
			{
				var compositeLayer = resultGroupLayer as ICompositeLayer;
				if (compositeLayer != null && compositeLayer.Count > 0)
				{
					var lastLayer = compositeLayer.Layer[compositeLayer.Count - 1];
					m_appContext.DefaultMapContext.Refresh(lastLayer, false);
				}
			}
		}

		public void RemoveResultGroupLayer()
		{
			// Delete layers
			m_appContext.DefaultMapContext.DeleteGroupLayer(ResultGroupLayerName);
			m_appContext.DefaultMapContext.Refresh();
		}

		private Dictionary<string, ILayer> CollectExistingLayers()
		{
			var layers = new Dictionary<string, ILayer>();
			IGroupLayer groupLayer = m_appContext.DefaultMapContext.FindGroupLayer(ResultGroupLayerName);
			if (groupLayer != null)
			{
				// Children are keyed by name, so if two children share a name the later one
				// replaces the earlier one in the dictionary.
				for (int i = 0; i < ((ICompositeLayer)groupLayer).Count; i++)
				{
					var layer = ((ICompositeLayer)groupLayer).Layer[i];
					layers[layer.Name] = layer;
				}
			}

			return layers;
		}

		public void SynchronizeWithTOC()
		{
			// Rebuilds the visibility flags from the map. For example, if the group holds "A" and
			// "X" and ResultLayers holds "A" and "B", then A becomes visible, B hidden and X is
			// ignored.
			var groupLayer = m_appContext.DefaultMapContext.FindGroupLayer(ResultGroupLayerName) as ICompositeLayer;
			if (groupLayer != null)
			{
				var tocLayers = new Dictionary<string, string>();
				for (int i = 0; i < groupLayer.Count; i++)
				{
					string name = groupLayer.Layer[i].Name;
					// Only names that are non-empty and also keys in ResultLayers are recorded;
					// other children of the group do not affect any description.
					if (!(string.IsNullOrEmpty(name) || !ResultLayers.ContainsKey(name)))
					{
						tocLayers[name] = name;
					}
				}

				foreach (var layerInfo in ResultLayers.Values)
				{
					layerInfo.IsVisible = tocLayers.ContainsKey(layerInfo.Name);
				}
			}
			else
			{
				// With no group in the map, every non-null description is marked hidden.
				foreach (var layerInfo in ResultLayers.Values)
				{
					if (layerInfo != null)
					{
						layerInfo.IsVisible = false;
					}
				}
			}
		}

		public void Add(IFogResultLayerInfo layerDescription)
		{
			ResultLayers.Add(layerDescription);
		}

		public IFogResultLayerCollection ResultLayers { get; protected set; }

		protected bool HasVisibleResultLayers(IFogResultLayerCollection layerCollection)
		{
			// A null or empty collection counts as having nothing to show, so CreateLayers builds
			// no group for it.
			if (layerCollection == null || layerCollection.LayersCount == 0)
			{
				return false;
			}

			// The cache lives for one call only, so that several descriptions pointing at the same
			// element name trigger only one Structure lookup.
			var resultElementsCache = new Dictionary<string, IFogElement>();
			foreach (var resultLayerDescription in layerCollection.Values)
			{
				if (resultLayerDescription != null && resultLayerDescription.IsVisible
					&& CheckIfLayerIsNotEmpty(resultLayerDescription, resultElementsCache))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// The element is named by TableName, or by FeatureClassName when TableName is null or
		/// empty; a layer with neither name counts as empty. Dynamic layers count as non-empty only
		/// if an override of CheckIfDynamicValuesExist says so, because the base version returns
		/// false.
		/// </summary>
		private bool CheckIfLayerIsNotEmpty(IFogResultLayerInfo resultLayer, Dictionary<string, IFogElement> resultElementsCache)
		{
			if (resultLayer is IFogStandardResultLayerInfo)
			{
				var standardResLayer = (IFogStandardResultLayerInfo)resultLayer;
				string elementName = standardResLayer.TableName;
				if (string.IsNullOrEmpty(standardResLayer.TableName))
				{
					elementName = standardResLayer.FeatureClassName;
				}

				if (!string.IsNullOrEmpty(elementName))
				{
					if (!resultElementsCache.ContainsKey(elementName))
					{
						resultElementsCache.Add(elementName, m_project.Structure[elementName]);
					}

					if (resultElementsCache[elementName].IsEmpty == false)
					{
						return true;
					}
				}
			}
			else if (resultLayer is IFOGDynamicResultLayerInfo)
			{
				return CheckIfDynamicValuesExist((IFOGDynamicResultLayerInfo)resultLayer);
			}

			return false;
		}

		protected virtual bool CheckIfDynamicValuesExist(IFOGDynamicResultLayerInfo resultLayer)
		{
			return false;
		}

		/// <summary>
		/// A visible description is built as a new layer or rebuilt from the same-named existing
		/// layer and then added to the group. An invisible description that had an existing layer
		/// has that layer deleted by name. Any exception is rethrown wrapped in a message that
		/// carries the description's name.
		/// </summary>
		protected virtual void AddResultLayerToGroup(IGroupLayer resultGroupLayer, IFogResultLayerInfo resultLayer, Dictionary<string, ILayer> existingLayers)
		{
			if (resultLayer == null)
			{
				return;
			}

			try
			{
				existingLayers.TryGetValue(resultLayer.Name, out ILayer existingLayer);
				if (resultLayer.IsVisible)
				{
					ILayer layer = null;
					if (resultLayer is IFogStandardResultLayerInfo)
					{
						// The existing layer is passed through an "as" cast, so a same-named layer
						// of a different kind reaches the constructor as null.
						layer = ConstructStandardLayer((IFogStandardResultLayerInfo)resultLayer, existingLayer as IFeatureLayer);
					}
					// Construct Dynamic Result Layers
					else if (resultLayer is IFOGDynamicResultLayerInfo)
					{
						layer = ConstructDynamicLayer((IFOGDynamicResultLayerInfo)resultLayer, existingLayer as IDynamicResultLayer);
					}

					if (layer != null)
					{
						m_appContext.DefaultMapContext.AddLayerIfNotPresent(resultGroupLayer, layer);
					}
				}
				else if (existingLayer != null)
				{
					m_appContext.DefaultMapContext.DeleteLayer(ResultGroupLayerName, resultLayer.Name);
				}
			}
			catch (Exception e)
			{
				throw new Exception(string.Format(Resources.CAN_T_CREATE_RESULT_LAYER_TEMPLATE, resultLayer.Name), e);
			}
		}

		private ILayer ConstructStandardLayer(IFogStandardResultLayerInfo standardResultLayer, IFeatureLayer existingLayer)
		{
			StandardLayerConstructor.HistogramConstructor = HistogramConstructor;
			return StandardLayerConstructor.Construct(standardResultLayer, existingLayer);
		}

		private ILayer ConstructDynamicLayer(IFOGDynamicResultLayerInfo dynamicResultLayerInfo, IDynamicResultLayer existingLayer)
		{
			return DynamicLayerConstructor.Construct(dynamicResultLayerInfo, existingLayer);
		}

		public void AddDynamicDataToResultLayer(IDynamicResultLayer dynamicResultLayer)
		{
			DynamicLayerConstructor.AddDynamicDataToResultLayer(dynamicResultLayer);
		}
	}
}
