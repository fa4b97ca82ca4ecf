/*
 * Builds and queries the set of longitudinal-profile curve settings, each holding a name, caption,
 * engine, visibility, external flag and line style. When defaults are initialised it registers two
 * manhole curves for every engine and a series of HystemExtran7 result curves. Every addition goes
 * through one AddCurve overload, which skips names already present. All query, removal and
 * visibility members work on the current engine's container from the base class, so they see only
 * curves stored there.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Interfaces.Settings;
namespace FOG.GraphControls.Settings
{
  internal sealed class CurveSetSetting : EngineDependentValuesSetSetting, ICurveSetSetting
  {
    public CurveSetSetting(string settingName)
      : base(settingName)
    { }

    /// <summary>
    /// Created lazily by GetRandomColor and shared by every instance, so successive default curves
    /// draw successive values from one sequence.
    /// </summary>
    private static System.Random m_randomObject = null;

    /// <summary>
    /// The base defaults run first; the engine containers must already exist from LoadContent, or
    /// the lookups in AddCurve throw.
    /// </summary>
    protected override void InitailizeOwnDefaults()
    {
      base.InitailizeOwnDefaults();

      AddCurvesForAllEngines();
      AddCurvesForHystemExtran();
    }

    private ProjectTypes AddCurvesForAllEngines()
    {
      // Unknown marks a curve for all engines: AddAccordingToEngineType copies it into each
      // registered container.
      ProjectTypes engineForItems = ProjectTypes.Unknown;

      this.AddCurve(
        LongitudinalProfileConstants.ManholeTop,
        Resources.TOP_OF_THE_MANHOLES,
        true,
        engineForItems,
        false,
        Color.Olive,
        1,
        DashStyle.Solid
      );

      // Without explicit style arguments this curve gets a random colour, width 2 and a solid
      // line.
      this.AddCurve(
        LongitudinalProfileConstants.ManholeBottom,
        Resources.BOTTOM_OF_THE_MANHOLES,
        false,
        engineForItems
      );

      return engineForItems;
    }

    private void AddCurvesForHystemExtran()
    {
      ProjectTypes engineForItems = ProjectTypes.HystemExtran7;

      // Every curve caption in this group starts with this prefix, so these curves can be told
      // apart from the engine-independent manhole curves in caption lists.
      string prefix = Resources.EXTRAN_P + @": ";

      this.AddCurve(
        LongitudinalProfileConstants.HE.MaxWaterLevel,
        prefix + Resources.MAX_WATER_LEVEL,
        true,
        engineForItems,
        false,
        Color.Blue,
        1,
        DashStyle.Solid
      );
      this.AddCurve(
        LongitudinalProfileConstants.HE.DryWaterLevel,
        prefix + Resources.HE_DWF_WATER_LEVEL,
        false,
        engineForItems
      );
      this.AddCurve(
        LongitudinalProfileConstants.HE.MaxFlow,
        prefix + Resources.HE_MAX_FLOW,
        false,
        engineForItems
      );
      this.AddCurve(
        LongitudinalProfileConstants.HE.MaxVelocity,
        prefix + Resources.PIPE_MAX_VELOCITY,
        false,
        engineForItems
      );
      this.AddCurve(
        LongitudinalProfileConstants.HE.DryWeatherFlow,
        prefix + Resources.HE_DWF_FLOW,
        false,
        engineForItems
      );
      this.AddCurve(
        LongitudinalProfileConstants.HE.DryWeatherVelocity,
        prefix + Resources.HE_DWF_VELOCITY,
        false,
        engineForItems
      );

      this.AddCurve(
        LongitudinalProfileConstants.HE.HupDry,
        prefix + Resources.HE_DWF_UPPER_LEVEL,
        false,
        engineForItems
      );
      this.AddCurve(
        LongitudinalProfileConstants.HE.HdownDry,
        prefix + Resources.HE_DWF_LOWER_LEVEL,
        false,
        engineForItems
      );

      this.AddCurve(
        LongitudinalProfileConstants.HE.HupMax,
        prefix + Resources.HE_MAX_UPPER_LEVEL,
        false,
        engineForItems
      );
      this.AddCurve(
        LongitudinalProfileConstants.HE.HdownMax,
        prefix + Resources.HE_MAX_LOWER_LEVEL,
        false,
        engineForItems
      );

      this.AddCurve(
        LongitudinalProfileConstants.HE.HupMaxAboveBottom,
        prefix + Resources.LP_HE_CURVE_MAX_LEVEL_UPPER_JUNCTION_ABOVE_BOTTOM,
        false,
        engineForItems
      );
      this.AddCurve(
        LongitudinalProfileConstants.HE.HdownMaxAboveBottom,
        prefix + Resources.LP_HE_CURVE_MAX_LEVEL_LOWER_JUNCTION_ABOVE_BOTTOM,
        false,
        engineForItems
      );

      this.AddCurve(
        LongitudinalProfileConstants.HE.HupMaxBelowSurface,
        prefix + Resources.LP_HE_CURVE_MAX_LEVEL_UPPER_JUNCTION_BELOW_SURFACE,
        false,
        engineForItems
      );
      this.AddCurve(
        LongitudinalProfileConstants.HE.HdownMaxBelowSurface,
        prefix + Resources.LP_HE_CURVE_MAX_LEVEL_LOWER_JUNCTION_BELOW_SURFACE,
        false,
        engineForItems
      );
      this.AddCurve(
        LongitudinalProfileConstants.HE.QDesign,
        prefix + Resources.PIPE_DESIGN_FLOW,
        false,
        engineForItems
      );
      this.AddCurve(
        LongitudinalProfileConstants.HE.VDesign,
        prefix + Resources.PIPE_DESIGN_VELOCITY,
        false,
        engineForItems
      );
    }

    /// <summary>
    /// Public entry for curves with an automatic style: not external, random colour, width 2,
    /// solid.
    /// </summary>
    public void AddCurve(string name, string caption, bool isVisible, ProjectTypes engine)
    {
      AddCurve(name, caption, isVisible, engine, false);
    }

    private void AddCurve(string name, string caption, bool isVisible, ProjectTypes engine, bool isExternal)
    {
      AddCurve(name, caption, isVisible, engine, isExternal, GetRandomColor(), 2, DashStyle.Solid);
    }

    /// <summary>
    /// All overloads end here; this is the only place a curve setting is created and stored.
    /// </summary>
    private void AddCurve(string name, string caption, bool isVisible, ProjectTypes engine, bool isExternal, Color color,
      int width, DashStyle dashStyle)
    {
      // For Unknown this checks the HystemExtran7 container, because GetContainerForEngineType
      // maps Unknown there; a repeated name is silently ignored and keeps its existing style.
      if (GetContainerForEngineType(engine).ContainsSetting(name))
      { return; }

      // Only defaults are set on the new curve; the reset that follows copies them into the
      // current values before the curve is stored.
      IFOGCurveInfoSetting curve = new FOGCurveInfoSetting(name);
      {
        curve.Name.DefaultValue = name;
        curve.Caption.DefaultValue = caption;
        curve.Engine.DefaultValue = (int)engine;
        curve.IsVisible.DefaultValue = isVisible;
        curve.IsExternal = isExternal;

        curve.Line.DefaultColor = color;
        curve.Line.DefaultWidth = width;
        curve.Line.DefaultDashStyle = dashStyle;
      }
      ((IBaseSetting)curve).DiscardAllValuesToDefaults();

      AddAccordingToEngineType((ISettingContainer)curve, engine);
    }

    /// <summary>
    /// Looks only in the current engine's container, so a curve stored for another engine reports
    /// false.
    /// </summary>
    public bool IsExistCurve(string setItem)
    {
      return CurrentContainer.ContainsSetting(setItem);
    }

    public IFOGCurveInfoSetting GetCurve(string setItem)
    {
      // The as-cast yields null when the stored setting is not a curve setting.
      return CurrentContainer.GetSetting(setItem) as IFOGCurveInfoSetting;
    }

    public void RemoveCurve(string setItem)
    {
      CurrentContainer.RemoveSetting(setItem);
    }

    public int CountCurve
    {
      get
      {
        return CurrentContainer.SettingCount;
      }
    }

    /// <summary>
    /// Count of currently visible items
    /// </summary>
    public int CountVisibleCurve
    {
      get
      {
        int visibleCount = 0;

        // Unlike the caption lists, this loop has no null check and does not filter by engine or
        // external flag.
        foreach (IFOGCurveInfoSetting item in CurrentContainer.OrderedSettingsContainers)
        {
          if (item.IsVisible.Value)
          { visibleCount++; }
        }

        return visibleCount;
      }
    }

    /// <summary>
    /// Next(255) returns 0 to 254, so no channel reaches 255; FromArgb with three arguments gives a
    /// fully opaque colour.
    /// </summary>
    private static Color GetRandomColor()
    {
      if (m_randomObject == null)
      {
        m_randomObject = new System.Random();
      }

      int red = m_randomObject.Next(255);
      int green = m_randomObject.Next(255);
      int blue = m_randomObject.Next(255);

      return Color.FromArgb(red, green, blue);
    }

    public IDictionary<string, string> NameCaptionSet
    {
      get
      {
        var dict = new Dictionary<string, string>();

        foreach (IFOGCurveInfoSetting setting in CurrentContainer.OrderedSettingsContainers)
        {
          if (setting == null)
          { continue; }

          // A curve passes if it belongs to all engines (Unknown) or to the current engine. For
          // example, with CurrentEngine HystemExtran7, both ManholeTop and MaxWaterLevel pass.
          if (setting.Engine.Value != (int)ProjectTypes.Unknown &&
            setting.Engine.Value != (int)BaseSetting.CurrentEngine)
          { continue; }

          // External curves never appear in the caption lists.
          if (setting.IsExternal)
          { continue; }

          // Indexer assignment means that a later curve with the same name replaces the earlier
          // caption instead of throwing.
          dict[setting.Name.Value] = setting.Caption.Value;
        }

        return dict;
      }
    }

    public IDictionary<string, string> NameVisibleCaptionSet
    {
      get
      {
        var dict = new Dictionary<string, string>();

        foreach (IFOGCurveInfoSetting setting in CurrentContainer.OrderedSettingsContainers)
        {
          if (setting == null)
          { continue; }

          if (setting.Engine.Value != (int)ProjectTypes.Unknown &&
            setting.Engine.Value != (int)BaseSetting.CurrentEngine)
          { continue; }

          if (setting.IsExternal)
          { continue; }

          // Same filters as NameCaptionSet, plus hidden curves are dropped.
          if (!setting.IsVisible.Value)
          { continue; }

          dict[setting.Name.Value] = setting.Caption.Value;
        }

        return dict;
      }
    }


    public void SetAllItemsVisibility(bool value)
    {
      // Requires the current container to be a FOGSettingContainer; otherwise the cast throws.
      foreach (IFOGCurveInfoSetting curveSetting in ((FOGSettingContainer)CurrentContainer).Settings)
      {
        // Assigns only when the value differs, so curves already in the requested state are not
        // written.
        if (curveSetting.IsVisible.Value != value)
          curveSetting.IsVisible.Value = value;
      }
    }

    protected override IBaseSetting GetTemplate()
    {
      // Returns a fresh instance with the same setting name and no curves loaded.
      return new CurveSetSetting(SettingName);
    }
  }
}
