/*
 * Copies the extended loss values of each RohrDO into the PipeLosses element, one column per
 * HaltungVerlustExt_ property, with no conversion. The insert and update checks first apply the
 * base class's own rules. After that, they also require Individualkonzept to be true, so pipes
 * without it get no loss row written or changed by this importer.
 */
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
	internal sealed class He7PipeLossesImporter : He7SingleElementCenteredSectionImporter<RohrDO>
	{
		public He7PipeLossesImporter(IFogStructure structure)
			: base(structure)
		{
			// All SetRowValue calls in Assign write into this element.
			base.ElementToImportInto = base.Structure["PipeLosses"];
		}

		/// <summary>
		/// Name is copied like the other values. Every remaining column takes the same-purpose
		/// HaltungVerlustExt_ property as it stands.
		/// </summary>
		protected override void Assign(RohrDO entity, IRowBuffer row)
		{
			base.ElementToImportInto.SetRowValue(row, "Name", entity.Name);
			base.ElementToImportInto.SetRowValue(row, "FactorFull", entity.HaltungVerlustExt_FaktorVoll);
			base.ElementToImportInto.SetRowValue(row, "LengthSinglePipe", entity.HaltungVerlustExt_EinzelrohrLaenge);
			base.ElementToImportInto.SetRowValue(row, "NumberSinglePipe", entity.HaltungVerlustExt_EinzelrohrAnzahl);
			base.ElementToImportInto.SetRowValue(row, "LossSinglePipe", entity.HaltungVerlustExt_VerlBeiwEinzelrohr);
			base.ElementToImportInto.SetRowValue(row, "NumberPipeConn", entity.HaltungVerlustExt_RohrverbAnzahl);
			base.ElementToImportInto.SetRowValue(row, "DiameterSewerConn", entity.HaltungVerlustExt_HausAnschlDurchmesser);
			base.ElementToImportInto.SetRowValue(row, "LossPipeConn", entity.HaltungVerlustExt_VerlBeiwertRohrverb);
			base.ElementToImportInto.SetRowValue(row, "DiameterStreetInlet", entity.HaltungVerlustExt_StrassenEinlDurchmesser);
			base.ElementToImportInto.SetRowValue(row, "NumberStreetInlet", entity.HaltungVerlustExt_StrassenEinlAnzahl);
			base.ElementToImportInto.SetRowValue(row, "LossStreetInlet", entity.HaltungVerlustExt_VerlBeiWertStrEinlauf);
			base.ElementToImportInto.SetRowValue(row, "LossPipe", entity.HaltungVerlustExt_VerlBeiwertRohr);
			base.ElementToImportInto.SetRowValue(row, "NormalManhole", entity.HaltungVerlustExt_Regelschacht);
			base.ElementToImportInto.SetRowValue(row, "AngleManhole", entity.HaltungVerlustExt_WinkelSchacht);
			base.ElementToImportInto.SetRowValue(row, "LossManhole", entity.HaltungVerlustExt_VerlBeiwertSchacht);
			base.ElementToImportInto.SetRowValue(row, "SumRoughness", entity.HaltungVerlustExt_SummeRaubeiwert);
			base.ElementToImportInto.SetRowValue(row, "RoughnessOld", entity.HaltungVerlustExt_Rauheit_Alt);
			base.ElementToImportInto.SetRowValue(row, "RoughnessPipe", entity.HaltungVerlustExt_RauheitRohr);
			base.ElementToImportInto.SetRowValue(row, "NumberSewerConn", entity.HaltungVerlustExt_HausAnschlAnzahl);
			base.ElementToImportInto.SetRowValue(row, "LossSewerConn", entity.HaltungVerlustExt_VerlBeiwertHausAnschl);
			base.ElementToImportInto.SetRowValue(row, "JunctionStructure", entity.HaltungVerlustExt_VerwendeVBWStroemungsZF);
			base.ElementToImportInto.SetRowValue(row, "LossJunctionStructure", entity.HaltungVerlustExt_VerlBeiwStroemZusammenfrng);
		}

		/// <summary>
		/// Returns true, meaning the entity cannot be inserted, when the base check already refuses
		/// it or when Individualkonzept is false. A RohrDO the base accepts but with
		/// Individualkonzept false still yields true.
		/// </summary>
		protected override bool CantInsertEntity(RohrDO rohr)
		{
			if (base.CantInsertEntity(rohr))
			{
				return true;
			}
			return !rohr.Individualkonzept;
		}

		/// <summary>
		/// Mirrors CantInsertEntity for updates: the base check comes first, then Individualkonzept
		/// must be true for the update to be allowed.
		/// </summary>
		protected override bool CantUpdateEntity(RohrDO rohr)
		{
			if (base.CantUpdateEntity(rohr))
			{
				return true;
			}
			return !rohr.Individualkonzept;
		}
	}
}
