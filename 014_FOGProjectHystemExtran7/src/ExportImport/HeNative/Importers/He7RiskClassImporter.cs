/*
 * Copies a risk class record into the "Risikoklasse" element field by field. The type enum is
 * written as its int value, and the two permissible frequencies are stored unchanged.
 */
using FOG.Interfaces;
using FOG.Project.Structure;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
	/// <summary>
	/// Imports single RiskClass. 
	/// </summary>
	internal sealed class He7RiskClassImporter : He7SingleElementCenteredSectionImporter<RisikoklasseDO>
	{
		public He7RiskClassImporter(IFogStructure structure) : base(structure)
		{
			ElementToImportInto = Structure["Risikoklasse"];
		}

		protected override void Assign(RisikoklasseDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
		{
			ElementToImportInto.SetRowValue(row, "Name", entity.Name);
			ElementToImportInto.SetRowValue(row, "Kommentar", entity.Kommentar);
			ElementToImportInto.SetRowValue(row, "Auswirkung", entity.Auswirkung);
			ElementToImportInto.SetRowValue(row, "Ort", entity.Ort);
			// Casting to int stores the enum's underlying number, not its name.
			ElementToImportInto.SetRowValue(row, "Typ", (int) entity.RisikoklasseTyp);
			ElementToImportInto.SetRowValue(row, "Zulaessige_Ueberstauhaeufigkeit", entity.UeberstauHaeufigkeit);
			ElementToImportInto.SetRowValue(row, "Zulaessige_Ueberflutungshaeufigkeit", entity.UeberflutHaeufigkeit);
		}
	}
}
