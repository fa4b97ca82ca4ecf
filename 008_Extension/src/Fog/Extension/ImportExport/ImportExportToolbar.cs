/*
 * Defines the import/export toolbar, which lists its commands by ProgID. Its PROG_ID constant
 * feeds both the class's ProgId attribute and the toolbar command that docks this toolbar, so the
 * two cannot drift apart.
 */
namespace FOG.Extension.ImportExport
{
	using FOG.Extension.Base;
	using FOG.Extension.Properties;
	using FOG.Common;
    using System.Runtime.InteropServices;

    /// <summary>
	/// Summary description for ImportExportToolbar.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId(PROG_ID)]
	[Guid(GUID)]
	[ComVisible(true)]
	public sealed class ImportExportToolbar : FogApplicationToolbar
	{
        /// <summary>
        /// Used by the [ProgId] attribute and by ImportExportToolbarCommand. Changing it renames
        /// the toolbar in both places at once.
        /// </summary>
        public const string PROG_ID = "FOG.Extension.ImportExport.ImportExportToolbar";
        public const string GUID = "312CAA8F-91B7-48c5-825C-779172A48BFC";
        #region Class Constructor+
		public ImportExportToolbar()
		{
			// Items appear in call order. BeginGroup calls between items split them into three
			// groups: data transfer, the file import/export pair, and help.
			AddItem("FOG.Extension.ImportExport.DataTransferCommand"); BeginGroup();
			AddItem("FOG.Extension.ImportExport.FOGImporFromFileCommand");
			AddItem("FOG.Extension.ImportExport.FOGExportToFileCommand"); BeginGroup();
            AddItem("FOG.Extension.Help.ImportHelpCommand");
		}
		#endregion Class Constructor
		#region FogCommand Members

		public override string Caption
		{
			get
			{
				// The resource caption goes through MakeFullToolbarCaption rather than being shown
				// as is.
				return MakeFullToolbarCaption(Resources.IMPORT_EXPORT_TOOLBAR_CAPTION);
			}
		}

		public override string Name
		{
			get
			{
				return "FOGImportExportToolbar";
			}
		}
		#endregion FogCommand Members
	}
}
