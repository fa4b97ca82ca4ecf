/*
 * A named container of child settings for a profile work area, covering axes, areas, zoom, manual
 * extent and layout options. LoadContent creates one child for each name constant. Each property
 * getter looks a child up by that name through GetSetting and casts it to the property's
 * interface. Each setter hands the object straight to AddSetting. InitailizeOwnDefaults sets
 * defaults through those getters, so it needs the children that LoadContent has added. GetTemplate
 * produces an empty instance under the same name.
 */
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
	internal sealed class ProfileWorkAreaSetting : FOGSettingContainer, IProfileWorkAreaSetting, IProfileLayoutWorkAreaSettings
	{
		/// <summary>
		/// Each constant is both the name given to a child in LoadContent and the key its getter
		/// looks up. Renaming one changes both, and they must stay equal for the getter to find the
		/// child.
		/// </summary>
		private const string AREA_SETTING_NAME = "Area";
		private const string AXIS_X_SETTING_NAME = "AxisX";
		private const string AXIS_Y_SETTING_NAME = "AxisY";
		private const string BACKGROUND_AREA_SETTING_NAME = "BackgroundArea";
        private const string DRAW_AREA_SETTING_NAME = "DrawArea";
		private const string LEGEND_AREA_SETTING_NAME = "LegendArea";
        private const string CURVE_LEGEND_AREA_SETTING_NAME = "CurveLegendArea";
		private const string TABLE_AREA_SETTING_NAME = "TableArea";
		/// <summary>
		/// This key backs the ContentPresentationSettings property, not a property of the same
		/// name.
		/// </summary>
		private const string CONSTRUCT_DATA_SET_SETTING_NAME = "ConstructDataSet";

		private const string IS_ZOOM_FULL_EXTENT_BY_X_SETTING_NAME = "IsZoomFullExtentByX";
		private const string IS_ZOOM_FULL_EXTENT_BY_Y_SETTING_NAME = "IsZoomFullExtentByY";
		private const string IS_ZOOM_NO_VALUE_IN_FULL_EXTENT_SETTING_NAME = "IsZoomNoValueInFullExtent";

		private const string IS_ZOOM_OVER_HEIGHT_FACTOR_SETTING_NAME = "IsZoomOverHeightFactor";
		private const string VALUE_OVER_HEIGHT_FACTOR_SETTING_NAME = "ValueZoomOverHeightFactor";

		private const string IS_MANUAL_EXTENT_SETTING_NAME = "IsManualExtent";
		private const string MANUAL_EXTENT_MAX_X_SETTING_NAME = "ManualExtentMaxX";
		private const string MANUAL_EXTENT_MAX_Y_SETTING_NAME = "ManualExtentMaxY";
		private const string MANUAL_EXTENT_MIN_X_SETTING_NAME = "ManualExtentMinX";
		private const string MANUAL_EXTENT_MIN_Y_SETTING_NAME = "ManualExtentMinY";

		/// <summary>
		/// The Layout_-prefixed keys back the members of IProfileLayoutWorkAreaSettings.
		/// </summary>
		private const string LAYOUT_USE_MAP_PROFILE_DATA = "Layout_UseMapProfileData";
		private const string LAYOUT_USE_MAP_PROFILE_EXTENT = "Layout_UseMapProfileExtent";
		private const string LAYOUT_USE_X_AXIS_SCALE = "Layout_UseXAxisScale";
		private const string LAYOUT_X_AXIS_SCALE = "Layout_XAxisScale";

		#region Constructor

		/// <summary>
		/// The name is passed to the base container; no children exist until LoadContent runs.
		/// </summary>
		public ProfileWorkAreaSetting(string settingName) : base(settingName) { }

		#endregion

		#region IProfileWorkAreaSetting Member

		/// <summary>
		/// The explicit cast throws InvalidCastException if the child under this name has another
		/// type. The setter passes no key, so the name the value ends up under depends on
		/// AddSetting and the value itself.
		/// </summary>
		public IFOGAreaSetting Area
		{
			get { return (IFOGAreaSetting)GetSetting(AREA_SETTING_NAME); }
			set { AddSetting(value); }
		}

		public IAxisAreaSetting AxisX
		{
			get { return (IAxisAreaSetting)GetSetting(AXIS_X_SETTING_NAME); }
			set { AddSetting(value); }
		}

		public IAxisAreaSetting AxisY
		{
			get { return (IAxisAreaSetting)GetSetting(AXIS_Y_SETTING_NAME); }
			set { AddSetting(value); }
		}

		public IBackgroundAreaSetting BackgroundArea
		{
			get { return (IBackgroundAreaSetting)GetSetting(BACKGROUND_AREA_SETTING_NAME); }
			set { AddSetting(value); }
		}

        /// <summary>
        /// LoadContent puts an LPDrawAreaSetting under this key, and the getter reads it back
        /// through IProfileDrawAreaSetting.
        /// </summary>
        public IProfileDrawAreaSetting DrawArea
        {
			get { return (IProfileDrawAreaSetting)GetSetting(DRAW_AREA_SETTING_NAME); }
			set { AddSetting(value); }
        }

        public IProfileLegendAreaSetting LegendArea
		{
			get { return (IProfileLegendAreaSetting)GetSetting(LEGEND_AREA_SETTING_NAME); }
			set { AddSetting(value); }
		}

        public IProfileCurveLegendAreaSetting CurveLegendArea
        {
            get { return (IProfileCurveLegendAreaSetting)GetSetting(CURVE_LEGEND_AREA_SETTING_NAME); }
            set { AddSetting(value); }
        }

		public ITableAreaSetting TableArea
		{
			get { return (ITableAreaSetting)GetSetting(TABLE_AREA_SETTING_NAME); }
			set { AddSetting(value); }
		}

		public IFogContentPresentationSettings ContentPresentationSettings
		{
			get { return (IFogContentPresentationSettings)GetSetting(CONSTRUCT_DATA_SET_SETTING_NAME); }
			set { AddSetting(value); }
		}
		
		/// <summary>
		/// This flag and the next two get defaults of false, false and true in
		/// InitailizeOwnDefaults.
		/// </summary>
		public IFOGBoolSetting IsZoomFullExtentByX
		{
			get { return (IFOGBoolSetting)GetSetting(IS_ZOOM_FULL_EXTENT_BY_X_SETTING_NAME); }
			set { AddSetting(value); }
		}
		
		public IFOGBoolSetting IsZoomFullExtentByY
        {
			get { return (IFOGBoolSetting)GetSetting(IS_ZOOM_FULL_EXTENT_BY_Y_SETTING_NAME);}
			set { AddSetting(value); }
        }

		public IFOGBoolSetting IsZoomNoValueInFullExtent
        {
			get { return (IFOGBoolSetting)GetSetting(IS_ZOOM_NO_VALUE_IN_FULL_EXTENT_SETTING_NAME);}
			set { AddSetting(value); }
        }

		public IFOGBoolSetting IsZoomOverHeightFactor
		{
			get { return (IFOGBoolSetting)GetSetting(IS_ZOOM_OVER_HEIGHT_FACTOR_SETTING_NAME); }
			set { AddSetting(value); }
		}

		/// <summary>
		/// An integer child whose default is 10; it sits beside the IsZoomOverHeightFactor flag,
		/// whose default is false.
		/// </summary>
		public IFOGIntSetting ValueZoomOverHeightFactor
		{
			get { return (IFOGIntSetting)GetSetting(VALUE_OVER_HEIGHT_FACTOR_SETTING_NAME); }
			set { AddSetting(value); }
		}

		/// <summary>
		/// Neither this flag nor the four extent values below get a default in
		/// InitailizeOwnDefaults.
		/// </summary>
		public IFOGBoolSetting IsManualExtentSetting
		{
			get { return (IFOGBoolSetting)GetSetting(IS_MANUAL_EXTENT_SETTING_NAME); }
			set { AddSetting(value); }
		}

		/// <summary>
		/// The four extent values are float children. LoadContent adds them in the order max X, min
		/// X, max Y, min Y, but each getter finds its child by name.
		/// </summary>
		public IFOGFloatSetting ManualExtentMaxX
		{
			get { return (IFOGFloatSetting)GetSetting(MANUAL_EXTENT_MAX_X_SETTING_NAME); }
			set { AddSetting(value); }
		}

		public IFOGFloatSetting ManualExtentMaxY
		{
			get { return (IFOGFloatSetting)GetSetting(MANUAL_EXTENT_MAX_Y_SETTING_NAME); }
			set { AddSetting(value); }
		}

		public IFOGFloatSetting ManualExtentMinX
		{
			get { return (IFOGFloatSetting)GetSetting(MANUAL_EXTENT_MIN_X_SETTING_NAME); }
			set { AddSetting(value); }
		}

		public IFOGFloatSetting ManualExtentMinY
		{
			get { return (IFOGFloatSetting)GetSetting(MANUAL_EXTENT_MIN_Y_SETTING_NAME); }
			set { AddSetting(value); }
		}

		#endregion

		#region IProfileLayoutWorkAreaSettings Member

		/// <summary>
		/// Default true; the three layout settings that follow default to false, false and 1000.
		/// </summary>
		public IFOGBoolSetting UseMapProfileData
		{
			get { return (IFOGBoolSetting)GetSetting(LAYOUT_USE_MAP_PROFILE_DATA); }
			set { AddSetting(value); }
		}

		public IFOGBoolSetting UseMapProfileExtent
		{
			get { return (IFOGBoolSetting)GetSetting(LAYOUT_USE_MAP_PROFILE_EXTENT); }
			set { AddSetting(value); }
		}

		public IFOGBoolSetting UseXAxisScaleToLayout
		{
			get { return (IFOGBoolSetting)GetSetting(LAYOUT_USE_X_AXIS_SCALE); }
			set { AddSetting(value); }
		}

		/// <summary>
		/// An integer child, unlike the bool flags around it; its default is 1000.
		/// </summary>
		public IFOGIntSetting XAxisScaleToLayout
		{
			get { return (IFOGIntSetting)GetSetting(LAYOUT_X_AXIS_SCALE); }
			set { AddSetting(value); }
		}

		#endregion

		/// <summary>
		/// Each call creates a new child object for every key. The concrete type chosen here must
		/// implement the interface its getter casts to, or that getter throws.
		/// </summary>
		public override void LoadContent()
		{
			AddSetting(new FOGAreaSetting(AREA_SETTING_NAME));
			AddSetting(new AxisAreaSetting(AXIS_X_SETTING_NAME));
			AddSetting(new AxisAreaSetting(AXIS_Y_SETTING_NAME));
			AddSetting(new BackgroundAreaSetting(BACKGROUND_AREA_SETTING_NAME));
			AddSetting(new LPDrawAreaSetting(DRAW_AREA_SETTING_NAME));
			AddSetting(new LPLegendAreaSetting(LEGEND_AREA_SETTING_NAME));
			AddSetting(new LPCurveLegendAreaSetting(CURVE_LEGEND_AREA_SETTING_NAME));
			AddSetting(new TableAreaSetting(TABLE_AREA_SETTING_NAME));

			AddSetting(new FogContentPresentationSettings(CONSTRUCT_DATA_SET_SETTING_NAME));

			AddSetting(new FOGBoolSetting(IS_ZOOM_FULL_EXTENT_BY_X_SETTING_NAME));
			AddSetting(new FOGBoolSetting(IS_ZOOM_FULL_EXTENT_BY_Y_SETTING_NAME));
			AddSetting(new FOGBoolSetting(IS_ZOOM_NO_VALUE_IN_FULL_EXTENT_SETTING_NAME));

			AddSetting(new FOGBoolSetting(IS_ZOOM_OVER_HEIGHT_FACTOR_SETTING_NAME));
			AddSetting(new FOGIntSetting(VALUE_OVER_HEIGHT_FACTOR_SETTING_NAME));

			AddSetting(new FOGBoolSetting(IS_MANUAL_EXTENT_SETTING_NAME));
			AddSetting(new FOGFloatSetting(MANUAL_EXTENT_MAX_X_SETTING_NAME));
			AddSetting(new FOGFloatSetting(MANUAL_EXTENT_MIN_X_SETTING_NAME));
			AddSetting(new FOGFloatSetting(MANUAL_EXTENT_MAX_Y_SETTING_NAME));
			AddSetting(new FOGFloatSetting(MANUAL_EXTENT_MIN_Y_SETTING_NAME));

			AddSetting(new FOGBoolSetting(LAYOUT_USE_MAP_PROFILE_DATA));
			AddSetting(new FOGBoolSetting(LAYOUT_USE_MAP_PROFILE_EXTENT));
			AddSetting(new FOGBoolSetting(LAYOUT_USE_X_AXIS_SCALE));
			AddSetting(new FOGIntSetting(LAYOUT_X_AXIS_SCALE));
		}

		/// <summary>
		/// Sets DefaultValue through the getters, so each of these children must already be present
		/// in the container.
		/// </summary>
		protected override void InitailizeOwnDefaults()
		{
			IsZoomFullExtentByX.DefaultValue = false;
			IsZoomFullExtentByY.DefaultValue = false;
			IsZoomNoValueInFullExtent.DefaultValue = true;

			IsZoomOverHeightFactor.DefaultValue = false;
			ValueZoomOverHeightFactor.DefaultValue = 10;

			UseMapProfileData.DefaultValue = true;
			UseMapProfileExtent.DefaultValue = false;
			UseXAxisScaleToLayout.DefaultValue = false;
			XAxisScaleToLayout.DefaultValue = 1000;
		}
		
		/// <summary>
		/// Creates a new, unloaded instance under the same name, with no children copied.
		/// </summary>
		protected override IBaseSetting GetTemplate()
		{
			return new ProfileWorkAreaSetting(SettingName);
		}
	}
}
