/*
 * Fills the parent-level fields of pipe-like entities (KanteDO and its subtypes) from the Pipe
 * element: the remark, two additional texts, the from and to manhole ids, and the planning state.
 */
using ESRI.ArcGIS.Geodatabase;
using Evdania.Extran.Data.DataObjects;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.HeNative;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
	internal sealed class He7ParentPipeUpdaterForExport<T> : He7ParentUpdaterForExport<T> where T : KanteDO
	{
		public He7ParentPipeUpdaterForExport(IFogStructure structure) : base(structure)
		{
			ExportedElement = Structure["Pipe"];
		}

		protected override void Assign(T entity, IRowBuffer row)
		{
			entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Remark");
			entity.Zusatztext1 = ExportedElement.GetRowValue<string>(row, "AdditionalText1");
			entity.Zusatztext2 = ExportedElement.GetRowValue<string>(row, "AdditionalText2");
			entity.SchachtOben = ExportedElement.GetRowValue<string>(row, "FromManholeID");
			entity.SchachtUnten = ExportedElement.GetRowValue<string>(row, "ToManholeID");

			// The planning state is read as a PlanningState value and mapped to the native code by
			// He7NativeDomainsConverter.
			entity.Planungsstatus = He7NativeDomainsConverter.GetNativeHe7PlaningState(ExportedElement.GetRowValueOrDefault<PlanningState>(row, "PlanningState"));
		}
	}
}
