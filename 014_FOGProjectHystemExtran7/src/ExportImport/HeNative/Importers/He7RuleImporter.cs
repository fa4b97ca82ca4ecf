/*
 * Copies each rule's name, remark, priority, content and active flag into the matching fields of
 * the "Rules" element, with no conversion and no geometry.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Structure;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
	/// <summary>
	/// Imports single Rule. 
	/// </summary>
	internal sealed class He7RuleImporter : He7SingleElementCenteredSectionImporter<RegelDO>
	{
		public He7RuleImporter(IFogStructure structure) : base(structure)
		{
			ElementToImportInto = Structure["Rules"];
		}

		/// <summary>
		/// The rule's Name is stored in the RuleID field.
		/// </summary>
		protected override void Assign(RegelDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
		{
			ElementToImportInto.SetRowValue(row, "RuleID", entity.Name);
			ElementToImportInto.SetRowValue(row, "Remark", entity.Kommentar);
			ElementToImportInto.SetRowValue(row, "Priority", entity.Prioritaet);
			ElementToImportInto.SetRowValue(row, "Content", entity.Inhalt);
			ElementToImportInto.SetRowValue(row, "Active", entity.Aktiv);
		}
	}
}
