/*
 * Gives a setting container one ordered child container per simulation engine, with HystemExtran7
 * as the only engine registered. LoadContent creates and attaches that child. Derived classes add
 * items through AddAccordingToEngineType and read them through CurrentContainer, which follows
 * BaseSetting.CurrentEngine. ClearSettings empties the map, so LoadContent must run again before
 * any lookup succeeds.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Settings
{
  internal abstract class EngineDependentValuesSetSetting : FOGSettingContainer
  {
    private static readonly string HYSTEM_EXTRAN7 = "HystemExtran7";

    /// <summary>
    /// Maps each engine to its child container; lookups for unregistered engines throw.
    /// </summary>
    private readonly Dictionary<ProjectTypes, IOrderedSettingsContainer> m_settingsByEngineType =
      new Dictionary<ProjectTypes, IOrderedSettingsContainer>();

    protected EngineDependentValuesSetSetting(string settingName)
      : base(settingName)
    {
    }

    public override void LoadContent()
    {
      base.LoadContent();

      // Reassigning overwrites any previous entry for the key.
      m_settingsByEngineType[ProjectTypes.HystemExtran7] =
        new OrderedSettingsContainer(HYSTEM_EXTRAN7);

      AddSetting(m_settingsByEngineType[ProjectTypes.HystemExtran7]);
    }

    protected IOrderedSettingsContainer GetContainerForEngineType(ProjectTypes engineType)
    {
      // Engine Unknown (no project) maps to the HystemExtran container, which is the only one registered.
      ProjectTypes toUseIndex = engineType == ProjectTypes.Unknown ? ProjectTypes.HystemExtran7 : engineType;

      IOrderedSettingsContainer outputObject;
      // Reached for any engine other than Unknown or HystemExtran7 in the current map, or for
      // every engine after ClearSettings.
      if (!m_settingsByEngineType.TryGetValue(toUseIndex, out outputObject))
      {
        throw new Exception("Incorrect project type");
      }

      return outputObject;
    }

    protected IOrderedSettingsContainer CurrentContainer
    {
      get { return GetContainerForEngineType(BaseSetting.CurrentEngine); }
    }

    protected ICollection<IOrderedSettingsContainer> AvailableContainers
    {
      get { return m_settingsByEngineType.Values; }
    }

    protected void AddAccordingToEngineType(ISettingContainer setting, ProjectTypes engineType)
    {
      if (engineType != ProjectTypes.Unknown)
      {
        GetContainerForEngineType(engineType).AddSetting((IBaseSetting)setting);
        return;
      }

      // Each container receives its own copy, so changes to one engine's curve leave the others
      // unchanged.
      foreach (IOrderedSettingsContainer container in AvailableContainers)
      {
        container.AddSetting((IBaseSetting)(ISettingContainer)((IFOGSettingAssign)setting).Copy());
      }
    }

    /// <summary>
    /// Reordering affects only the current engine's container.
    /// </summary>
    public void MoveUp(string itemName)
    {
      CurrentContainer.MoveUp(itemName);
    }

    public void MoveDown(string itemName)
    {
      CurrentContainer.MoveDown(itemName);
    }

    public override void ClearSettings()
    {
      base.ClearSettings();
      m_settingsByEngineType.Clear();
    }
  }
}
