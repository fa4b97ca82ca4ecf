/*
 * Toolbar holding the identify controls: the identifiable-layers combobox, the object info tool
 * and the crossing section viewer, then, each in its own group, the group editing command and a
 * help command. PROG_ID is the identifier IdentityToolbarCommand uses to dock this toolbar.
 */
using System.Runtime.InteropServices;
using FOG.Extension.Base;
using FOG.Extension.Properties;

namespace FOG.Extension.Network.Identify
{
  [Guid(GUID)]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId(PROG_ID)]
  [ComVisible(true)]
  public sealed class IdentifyToolbar : FogApplicationToolbar
  {
    public const string PROG_ID = "FOG.Extension.Network.IdentifyToolbar";
    public const string GUID = "CF20BA42-C53D-47fb-8DD9-EB38294662C7";

    public IdentifyToolbar()
    {
      AddItem("FOG.Extension.Network.IdentifiableLayersCombobox");
      AddItem(ObjectInfoTool.PROG_ID);
      AddItem("FOG.Extension.Network.CrossingSectionViewerTool");
      BeginGroup();
      AddItem(GroupEditingCommand.PROG_ID);
      BeginGroup();
      AddItem("FOG.Extension.Help.InfoGroupEditHelpCommand");
    }

    public override string Caption
    {
      get { return MakeFullToolbarCaption(Properties.Resources.IDENTIFY_TOOLBAR); }
    }

    public override string Name
    {
      get { return "IdentifyToolbar"; }
    }
  }
}
