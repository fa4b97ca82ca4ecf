/*
 * Links one project data layer to its map presence: it builds the layer's field collection, reads
 * project settings through the structure and finds the matching feature layer in the default map
 * to count its selection and redraw it. Structure is the DbContext cast to IFogStructure, and
 * Project, Application, Network and the group factories are all reached through it. The
 * application context is created in the constructor and cleared in Destroy, so map lookups must
 * happen before Destroy. The layer definition is built on first use and then cached.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Structure.Core;

namespace FOG.Project.Structure
{
	#region .class FogElement

	/// <summary>Описывает слой для единого объекта проекта.</summary>
	[DebuggerDisplay("Name: {DBName} | {IsFeatureClass ? ESRISpatialReference.Name : \"Table\"}")]
	internal sealed class FogElement : FogDataLayerSet, IFogElement
	{
		#region inner data

		/// <summary>
		/// Gives access to the default map. Set in the constructor and set to null in Destroy, so
		/// FindFeatureLayer and the Refresh methods need it to be called before Destroy.
		/// </summary>
		private ApplicationContext m_appContext;
		/// <summary>
		/// Cache for LayerDefinition; it stays null until the property is first read.
		/// </summary>
		private IFogLayerDefinition m_layerDefinition;

		#endregion

		/// <summary>
		/// Uses a ProjectElementTableInitializer when no initializer is given.
		/// </summary>
		public FogElement(IFogDbSetDefinitionProvider elementDefinitionProvider, IFogStructure structure)
			: this(elementDefinitionProvider, structure, new ProjectElementTableInitializer())
		{ }

		public FogElement(IFogDbSetDefinitionProvider elementDefinitionProvider, IFogStructure structure, IFogDataLayerInitializer initializer)
			: base(elementDefinitionProvider, structure, initializer)
		{
			m_appContext = new ApplicationContext(structure.Application);
		}

		/// <summary>Создаем коллекцию полей слоя.</summary>
		protected override IDbSetFields CreateFieldsCollection()
		{
			// Fields casts AbstractFields to IFogFields, so this override has to return a
			// collection that implements that interface.
			return new FogFields(this, m_elementDescription.Fields);
		}

		/// <summary>Выгрузка элемента</summary>
		public override void Destroy()
		{
			// Cleared before the base teardown runs.
			m_appContext = null;

			base.Destroy();
		}

		/// <summary>Проект.</summary>
		public IFogProject Project
		{
			get { return Structure.Project; }
		}

		/// <summary>Приложение.</summary>
		public IApplication Application
		{
			get { return Structure.Application; }
		}

		/// <summary>Структура базы данных.</summary>
		public IFogStructure Structure
		{
			// The cast throws if the DbContext given to the base is not an IFogStructure.
			get { return (IFogStructure)DbContext; }
		}

		/// <inheritdoc cref="IFogElement.Fields"/>
		public IFogFields Fields => (IFogFields)AbstractFields;

		/// <summary>Префикс объекта (формируется загрузчиком, который знает, например, про имя объекта только, после загрузки метаданных)</summary>
		public string Prefix
		{
			get
			{
				// A non-null prefix from the settings manager always wins. Otherwise Profile
				// elements prefer the project metadata prefix and fall back to the definition's
				// prefix, while all other types do the reverse. Example: with metadata "A" and
				// definition "B", a Profile gets "A" and any other type gets "B"; if the
				// definition's prefix is null, every type gets "A".
				string result = Structure.Project.SettingsManager?.GetPrefixFogElementName(InternalName);
				if (result is object)
				{
					return result;
				}

				if (ClassType == ObjectClassType.Profile)
				{
					return Structure.Project.Metadata.Prefix ?? Definition.Prefix;
				}

				return Definition.Prefix ?? Structure.Project.Metadata.Prefix;
			}
		}

		/// <summary>Описание описание элемента с возможностью получения других свойств</summary>
		private FogPublicElementDefinition Definition
		{
			// The cast throws unless the base definition is a FogPublicElementDefinition.
			get { return (FogPublicElementDefinition)base.Definition; }
		}

		/// <summary>Тип объекта</summary>
		public ObjectClassType ClassType
		{
			get { return Definition.ClassType; }
		}

		/// <summary>Признак групповой обработки объектов</summary>
		public bool IsAllowGroupEditing
		{
			get { return Definition.IsAllowGroupEditing; }
		}

		/// <summary>Имя слоя, выводимое в слоевом представлении</summary>
		public string LayerName
		{
			get { return Definition.DisplayName; }
		}

		/// <summary>Слой ArcMap (Удобнее, если выставлен флаг в структуре Бд).</summary>
		public override IFeatureLayer ESRIFeatureLayer
		{
			get
			{
				// The map is searched only when the element has both a feature class and a map
				// representation.
				if (IsFeatureClass && IsFeatureLayer)
				{
					return FindFeatureLayer();
				}

				return null;
			}
		}

		#region .Private

		/// <summary>Получение списка слоев из композитного слоя.</summary>
		private IList<ILayer> GetLayersInGroupLayer(ICompositeLayer compositeLayer)
		{
			List<ILayer> layers = new List<ILayer>();
			if (compositeLayer is object)
			{
				for (int i = 0; i < compositeLayer.Count; i++)
				{
					layers.Add(compositeLayer.Layer[i]);
				}
			}

			return layers;
		}

		/// <summary>Поиск данных слоя текущего объекта в слоях карты.</summary>
		private IFeatureLayer FindFeatureLayer()
		{
			// Layers inside the temporary group layer are left out. If that group is not found,
			// the list is empty and nothing is excluded.
			string tempGroupLayer = Structure.Network.TemporaryGroupLayer;
			ICompositeLayer groupLayer = (ICompositeLayer)m_appContext.DefaultMapContext.FindGroupLayer(tempGroupLayer);
			IList<ILayer> temporaryLayers = GetLayersInGroupLayer(groupLayer);
			// Candidates are valid feature layers whose feature class matches this element's class
			// according to GdbUtils.Equals.
			IEnumerable<IFeatureLayer> candidateLayers = m_appContext.DefaultMapContext.GetLayers(ArcMapLayerType.Feature)
				.OfType<IFeatureLayer>()
				.Where(layer => layer.Valid && (!(layer.FeatureClass is null)))
				.Where(layer => !temporaryLayers.Contains(layer))
				.Where(layer => GdbUtils.Equals(ESRIFeatureClass, layer.FeatureClass));

			IFeatureLayer firstLayer = null;
			// A layer whose name exactly matches LayerName is returned at once. Otherwise the
			// first candidate in map order is returned, or null if there are no candidates.
			foreach (IFeatureLayer layer in candidateLayers)
			{
				if (string.Equals(layer.Name, LayerName))
				{
					return layer;
				}

				if (firstLayer is null)
				{
					firstLayer = layer;
				}
			}

			return firstLayer;
		}

		#endregion
		#region .pubic

		/// <summary> Способ построения - только атрибутивная таблица или карта.</summary>
		public override bool IsFeatureLayer
		{
			// Both a display name and a geometry type are required; elements with
			// GeometryType.None are handled as tables only.
			get { return (!string.IsNullOrEmpty(DisplayName)) && (GeometryType != GeometryType.None); }
		}

		/// <summary>Наличие выделения у активного слоя.</summary>
		public bool IsExistSelection
		{
			get { return SelectedFeatureCount > 0; }
		}

		/// <summary>Выделено объектов</summary>
		public int SelectedFeatureCount
		{
			get
			{
				IFeatureLayer layer = ESRIFeatureLayer;
				if (layer is null)
				{
					return 0;
				}

				// If no map layer is found, the count is 0.
				return CartoUtils.GetSelectedFeatureCount(layer);
			}
		}

		/// <summary>Обновление данных (без рисования, без удаления выделения.)</summary>
		public void Refresh()
		{
			IFeatureLayer layer = ESRIFeatureLayer;
			if (layer is object)
			{
				m_appContext.DefaultMapContext.Refresh(layer);
			}
		}

		/// <summary>Обновление данных (с рисованием, без удаления выделения.)</summary>
		public void Refresh(bool withSelection)
		{
			IFeatureLayer layer = ESRIFeatureLayer;
			if (layer is object)
			{
				m_appContext.DefaultMapContext.Refresh(layer, withSelection);
			}
		}

		/// <summary>Обновление данных указанного типа.</summary>
		public void Refresh(esriViewDrawPhase type)
		{
			IFeatureLayer layer = ESRIFeatureLayer;
			if (layer is object)
			{
				m_appContext.DefaultMapContext.Refresh(layer, type);
			}
		}

		/// <inheritdoc cref="IFogElement.FogObjectGroup"/>
		public IFogObjectGroup FogObjectGroup
		{
			get { return Structure.ObjectGroupFactory.GetGroup(InternalName); }
		}

		/// <inheritdoc cref="IFogElement.IsSiteLayer"/>
		public bool IsSiteLayer => SiteLayer is object;

		/// <inheritdoc cref="IFogElement.SiteLayer"/>
		public IFogSiteLayer SiteLayer => Structure.RunoffDataset.GetLayer(InternalName);

		/// <inheritdoc cref="IFogElement.LayerDefinition"/>
		public IFogLayerDefinition LayerDefinition
		{
			get { return m_layerDefinition ?? (m_layerDefinition = new FogLayerDefinition(this)); }
		}
		/// <inheritdoc cref="IFogElement.GetRowValueOrDefault{T}(IRowBuffer, string)"/>
		public T GetRowValueOrDefault<T>(IRowBuffer rowBuffer, string internalFieldName) where T : struct
		{
			// The row value is used when it is not null. Otherwise the field's default value is
			// converted to T, with default(T) passed as the fallback.
			T? value = GetNullableRowValue<T>(rowBuffer, internalFieldName);
			if (value.HasValue)
			{
				return value.Value;
			}

			IFogField fogField = ((IDbSetFields<IFogField>)Fields)[internalFieldName];
			return FogValuesConverter.ToType<T>(fogField.DefaultValue, default(T));
		}
		#endregion
	}

	#endregion
}
