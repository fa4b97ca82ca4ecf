/*
 * Copies each StoffgroesseDO's name, remark, concentrations, pollution load potentials and rates
 * into the Pollutants element, one column per property.
 */
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
	internal sealed class He7PollutantImporter : He7SingleElementCenteredSectionImporter<StoffgroesseDO>
	{
		public He7PollutantImporter(IFogStructure structure)
			: base(structure)
		{
			base.ElementToImportInto = base.Structure["Pollutants"];
			// The importer's Name is taken from the element's DBName rather than from a fixed
			// string.
			Name = base.ElementToImportInto.DBName;
		}

		protected override void Assign(StoffgroesseDO entity, IRowBuffer row)
		{
			base.ElementToImportInto.SetRowValue(row, "Name", entity.Name);
			base.ElementToImportInto.SetRowValue(row, "Remark", entity.Kommentar);
			// Each value is passed on as it stands, with no unit or domain conversion in this
			// method.
			base.ElementToImportInto.SetRowValue(row, "RainWaterConcentration", entity.Regenwasserkonzentration);
			base.ElementToImportInto.SetRowValue(row, "DryWeatherConcentration", entity.Trockenwetterkonzentration);
			base.ElementToImportInto.SetRowValue(row, "PotentialPollutionLoadStart", entity.SchmutzfrachtpotenzialStart);
			base.ElementToImportInto.SetRowValue(row, "PotentialPollutionLoadMax", entity.SchmutzfrachtpotenzialMax);
			base.ElementToImportInto.SetRowValue(row, "AccumulationRate", entity.Akkumulationsrate);
			base.ElementToImportInto.SetRowValue(row, "ErrosionRate", entity.Abtragsrate);
			base.ElementToImportInto.SetRowValue(row, "GroundwaterConcentration", entity.Grundwasserkonzentration);
			base.ElementToImportInto.SetRowValue(row, "DecayFactor", entity.Abklingfaktor);
		}
	}
}
