/*
 * Declares IBelnoTra, a single access point to the ArcGIS application and the add-in's services.
 * These cover the editing context, document and active-view events, button, configuration, profile
 * and settings managers, the project repository, the visualizer, licensing and help.
 */
using ESRI.ArcGIS.Framework;

namespace FOG.Interfaces
{
	public interface IBelnoTra
	{
        IApplication Application { get; }        
        IFogApplicationDescription ApplicationDescription { get; }
        IFogApplication FogApplication { get; }
        IFogProjectEditingContext Editor { get; }
		IFogDocumentEvents DocumentEvents { get; }
        IFogActiveViewEvents ActiveViewEvents { get; }
        bool Enabled { get; }
        IFogButtonManager ButtonManager { get; }
        IFogConfigurationManager ConfigurationManager { get; }
        IFogProjectRepository ProjectRepository { get; }
        IFogProfileManager ProfileManager { get; }
        IFogVisualizer Visualizer { get; }
        IFogSettingsManager Options { get; }

        ILicenseProxy License { get; }

        IHelpFactory HelpFactory { get; }
	}
}
