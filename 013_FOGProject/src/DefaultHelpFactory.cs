/*
 * Builds one help system per configured project type and picks the one that matches the current
 * project. The constructor fills HelpSystems from the configuration manager and adds a fallback
 * entry under ProjectTypes.Unknown. Instantiate stores the factory in the static Instance and then
 * initializes the help systems. Current resolves the help system on every read, so it follows
 * project changes.
 */
using System;
using System.Diagnostics;
using FOG.Interfaces;
using System.Linq;
using System.Collections.Generic;

namespace FOG.Project
{
  public class DefaultHelpFactory : IHelpFactory
  {
    private IFogProjectRepository m_projectRepository;
    private IFogConfigurationManager m_configurationManager;

    private IDictionary<ProjectTypes, IHelpSystem> HelpSystems =
      new Dictionary<ProjectTypes, IHelpSystem>();

    DefaultHelpFactory(
      IFogProjectRepository projectRepository, IFogConfigurationManager configurationManager)
    {
      m_projectRepository = projectRepository;
      m_configurationManager = configurationManager;

      foreach (var projConfig in configurationManager.AvailableProjectTypeConfigurations)
        HelpSystems.Add(projConfig.ProjectType, projConfig.CreateHelpSystem(m_configurationManager));

      // default help system (when no projects are loaded)
      AssignDefaultHelpSystem(ProjectTypes.HystemExtran7);
    }

    /// <summary>
    /// Takes the first listed type that has a configuration, otherwise the first available
    /// configuration. If there is no configuration at all, no Unknown entry is added.
    /// </summary>
    private void AssignDefaultHelpSystem(params ProjectTypes[] defaultTypeSequence)
    {
      IFogProjectTypeConfiguration projConfig = null;

      foreach (var type in defaultTypeSequence)
      {
        projConfig = m_configurationManager.GetProjectTypeConfiguration(type);
        if (projConfig != null)
          break;
      }

      if (projConfig == null)
        projConfig = m_configurationManager.AvailableProjectTypeConfigurations.FirstOrDefault();

      if (projConfig != null)
        HelpSystems.Add(ProjectTypes.Unknown, projConfig.CreateHelpSystem(m_configurationManager));
    }

    public static IHelpFactory Instantiate(IFogProjectRepository projectRepository, IFogConfigurationManager configurationManager)
    {
      // Each call replaces any earlier Instance; initialization runs after the new Instance is
      // stored.
      Instance = new DefaultHelpFactory(projectRepository, configurationManager);
      ((DefaultHelpFactory)Instance).InitializeSilent();
      return Instance;
    }

    public static IHelpFactory Instance
    {
      get;
      private set;
    }

    public void InitializeSilent()
    {
      foreach (var help in HelpSystems.Values)
      {
        try
        {
          // A failure is only traced, so the remaining help systems still initialize.
          help.Initialize();
        }
        catch (Exception ex)
        {
          Trace.WriteLine(ex.ToString());
        }
      }
    }

    IHelpSystem GetHelpForProject(IFogProject project)
    {
      ProjectTypes projType = GetProjectTypeForHelp(project);

      // Throws KeyNotFoundException when nothing is registered for the resolved type, for example
      // a German culture with no HystemExtran7 configuration.
      return HelpSystems[projType];
    }

    private ProjectTypes GetProjectTypeForHelp(IFogProject project)
    {
      // A loaded project always decides. Only without one does the culture matter: "de-AT" gives
      // "de" and selects HystemExtran7, while "en-US" falls back to Unknown.
      if (project != null)
        return project.ProjectType;

      System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentCulture;

      // Without a project, a German UI culture selects the Hystem-Extran help.
      if (ci.TwoLetterISOLanguageName.ToLower() == "de")
        return ProjectTypes.HystemExtran7;

      return ProjectTypes.Unknown;
    }

    public IHelpSystem Current
    {
      get { return GetHelpForProject(CurrentProject); }
    }

    private IFogProject CurrentProject
    {
      // Without a repository the factory acts as if no project is loaded, so the culture picks the
      // help system.
      get { return m_projectRepository == null ? null : m_projectRepository.CurrentProject; }
    }
  }
}
