/*
 * Registers the shared tabular data editor command for this extension with its own GUID, ProgId
 * and command name. Its only other change is marking the command as opening a dialog.
 */
namespace Fog.HystemExtran.Extension.Network
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("42701af0-14ca-4c2a-8eb2-6b9448992571")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Network.TabularDataEditorCommand")]
	public sealed class TabularDataEditorCommand : Fog.Extension.Network.TabularDataEditorCommand
	{
		#region Constructor
		public TabularDataEditorCommand()
		{
			CommandName = "Fog_HystemExtran_Extension_Network_TabularDataEditorCommand";
		}

		#endregion

		#region Overrides

		protected override bool IsDialogOpeningCommand
		{
			get { return true; }
		}
		#endregion
	}
}
