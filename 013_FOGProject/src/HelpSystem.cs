/*
 * Base for help systems that open a help file located under the product installation folder.
 * Initialize must run before ShowTopic or ShowContent. It joins the "Install path" global property
 * with the HelpFileSubpath set by the subclass. Both display methods throw
 * InvalidOperationException when that path is unset or the file does not exist.
 */
using System;
using System.Diagnostics;
using System.IO;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project
{
  public abstract class HelpSystem : IHelpSystem
  {
    private readonly IFogConfigurationManager m_configurationManager;

    protected HelpSystem(IFogConfigurationManager configurationManager)
    {
      m_configurationManager = configurationManager;
    }

    protected string HelpFileSubpath
    {
      get;
      set;
    }

    public void Initialize()
    {
      // GetProductInstallationPath throws when the install path property is absent, so
      // HelpFilePath is then never set.
      HelpFilePath = GetHelpFilePath();
    }

    string GetHelpFilePath()
    {
      return Path.Combine(GetProductInstallationPath(), HelpFileSubpath);
    }

    protected string HelpFilePath
    {
      get;
      set;
    }

    public void ShowTopic(System.Windows.Forms.Control parent, FogHelpCodes topicCode)
    {
      ValidateHelpFile();

      // The enum value is passed as a numeric topic id string; for example, a code with value 42
      // opens topic "42".
      int iTopicCode = (int)topicCode;
      System.Windows.Forms.Help.ShowHelp(parent, HelpFilePath, System.Windows.Forms.HelpNavigator.TopicId, iTopicCode.ToString());
    }

    public void ShowContent()
    {
      ValidateHelpFile();

      // Starts the process named hh with the help file path as its argument.
      Process.Start("hh", HelpFilePath);
    }

    void ValidateHelpFile()
    {
      if (string.IsNullOrEmpty(HelpFilePath) || !File.Exists(HelpFilePath))
      {
        throw new InvalidOperationException(
          string.Format(
            Resources.CANT_FIND_HELP_FILE_TEMPLATE,
            HelpFilePath));
      }
    }

    protected virtual string GetProductInstallationPath()
    {
      object val = m_configurationManager.GlobalProperties.Get("Install path");

      if (val == null)
        throw new Exception(
          string.Format(Resources.PRODUCT_IS_NOT_INSTALLED_OR_NO_REGISTRY_VALUES,
          m_configurationManager.Extension.ApplicationDescription.ApplicationName));

      return (string)val;
    }
  }
}
