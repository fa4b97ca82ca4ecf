/*
 * Defines a COM-visible help menu whose constructor adds seven commands in display order: about,
 * help contents, documentation, remote support link, FAQ, video link and support e-mail. Its
 * caption is the fixed text "FOG" rather than a resource string.
 */
namespace Fog.HystemExtran.Extension
{
  using System.Runtime.InteropServices;

  using Fog.Extension.Impl;
  using Fog.HystemExtran.Extension.Base;
  using Fog.HystemExtran.Extension.Help;
  using Fog.HystemExtran.Extension.Support;

  [ComVisible(true)]
  [Guid("B241EC89-CE51-4563-A33B-EDC90BFDB2E8")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Fog.HystemExtran.Extension.FogEvdaniaHelpMenu")]
  public class FogEvdaniaHelpMenu : FogMenu
  {
    public FogEvdaniaHelpMenu()
    {
      this.AddItem(typeof(AboutCommand));
      this.AddItem(typeof(HelpContentCommand));
      this.AddItem(typeof(DocumentationCommand));
      this.AddItem(typeof(TeamviewerQuickSupportLinkCommand));
      this.AddItem(typeof(EvdaniaFaqCommand));
      this.AddItem(typeof(YoutubeLinkCommand));
      this.AddItem(typeof(EvdaniaSupportEmailCommand));
    }

    public override string Caption => "FOG";

    public override string Name => "FogEvdaniaHelpMenu";
  }
}
