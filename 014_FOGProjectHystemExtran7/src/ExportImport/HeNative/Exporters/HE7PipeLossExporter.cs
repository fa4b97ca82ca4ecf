/*
 * Writes pipe hydraulic-loss settings from the PipeLosses element into RohrDO entities of the
 * native model. After the base class caches existing ids, CacheExistingIds also builds a pipe
 * cache from the same model. Assign copies each loss, count, diameter, roughness and flag column
 * onto the entity's HaltungVerlustExt_ properties. CanInsert refuses every id, so this exporter
 * can only change pipes that the base export allows to be updated. It never adds new ones.
 */
using ESRI.ArcGIS.Geodatabase;
using Evdania.Extran.Data.DataObjects;
using FOG.Project.HystemExtran7.ExportImport.HeNative;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Cache;
using FOG.Interfaces;
using FOG.Common;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
	internal sealed class He7PipeLossExporter : He7IndependentElementExporter<RohrDO>
	{
		private He7NativePipesCache m_modelCache;

		public He7PipeLossExporter(IFogProject project)
			: base(project)
		{
			// Every column name read in Assign belongs to this element, so Assign depends on it
			// being set here.
			ExportedElement = Structure["PipeLosses"];
		}

		/// <summary>
		/// Returns true, which opts this exporter into the group filtering offered by the base
		/// class.
		/// </summary>
		protected override bool SupportsGroupFiltering { get { return true; } }

		/// <summary>
		/// Counts and diameters are read as int, the two switches NormalManhole and
		/// JunctionStructure as bool, and every coefficient, factor, length, angle and roughness as
		/// double. Each value goes to the single entity property on its line.
		/// </summary>
		protected override void Assign(RohrDO entity, IRowBuffer row)
		{
			entity.HaltungVerlustExt_FaktorVoll = ExportedElement.GetRowValueOrDefault<double>(row, "FactorFull");
			entity.HaltungVerlustExt_EinzelrohrLaenge = ExportedElement.GetRowValueOrDefault<double>(row, "LengthSinglePipe");
			entity.HaltungVerlustExt_EinzelrohrAnzahl = ExportedElement.GetRowValueOrDefault<int>(row, "NumberSinglePipe");
			entity.HaltungVerlustExt_VerlBeiwEinzelrohr = ExportedElement.GetRowValueOrDefault<double>(row, "LossSinglePipe");
			entity.HaltungVerlustExt_RohrverbAnzahl = ExportedElement.GetRowValueOrDefault<int>(row, "NumberPipeConn");
			entity.HaltungVerlustExt_VerlBeiwertRohrverb = ExportedElement.GetRowValueOrDefault<double>(row, "LossPipeConn");
			entity.HaltungVerlustExt_HausAnschlDurchmesser = ExportedElement.GetRowValueOrDefault<int>(row, "DiameterSewerConn");
			entity.HaltungVerlustExt_StrassenEinlDurchmesser = ExportedElement.GetRowValueOrDefault<int>(row, "DiameterStreetInlet");
			entity.HaltungVerlustExt_StrassenEinlAnzahl = ExportedElement.GetRowValueOrDefault<int>(row, "NumberStreetInlet");
			entity.HaltungVerlustExt_VerlBeiWertStrEinlauf = ExportedElement.GetRowValueOrDefault<double>(row, "LossStreetInlet");
			entity.HaltungVerlustExt_VerlBeiwertRohr = ExportedElement.GetRowValueOrDefault<double>(row, "LossPipe");
			entity.HaltungVerlustExt_Regelschacht = ExportedElement.GetRowValueOrDefault<bool>(row, "NormalManhole");
			entity.HaltungVerlustExt_WinkelSchacht = ExportedElement.GetRowValueOrDefault<double>(row, "AngleManhole");
			entity.HaltungVerlustExt_VerlBeiwertSchacht = ExportedElement.GetRowValueOrDefault<double>(row, "LossManhole");
			entity.HaltungVerlustExt_SummeRaubeiwert = ExportedElement.GetRowValueOrDefault<double>(row, "SumRoughness");
			entity.HaltungVerlustExt_Rauheit_Alt = ExportedElement.GetRowValueOrDefault<double>(row, "RoughnessOld");
			entity.HaltungVerlustExt_RauheitRohr = ExportedElement.GetRowValueOrDefault<double>(row, "RoughnessPipe");
			entity.HaltungVerlustExt_HausAnschlAnzahl = ExportedElement.GetRowValueOrDefault<int>(row, "NumberSewerConn");
			entity.HaltungVerlustExt_VerlBeiwertHausAnschl = ExportedElement.GetRowValueOrDefault<double>(row, "LossSewerConn");
			entity.HaltungVerlustExt_VerwendeVBWStroemungsZF = ExportedElement.GetRowValueOrDefault<bool>(row, "JunctionStructure");
			entity.HaltungVerlustExt_VerlBeiwStroemZusammenfrng = ExportedElement.GetRowValueOrDefault<double>(row, "LossJunctionStructure");
		}

		protected override void CacheExistingIds(IHe7NativeObjectModel model)
		{
			base.CacheExistingIds(model);

			// The cache is built after base.CacheExistingIds, so the base caches are in place
			// first. It is filled with the model's pipes only, not with structures.
			m_modelCache = new He7NativePipesCache(model);
			m_modelCache.CachePipes();
		}

		protected override bool CanInsert(string id)
		{
			// Returns false for every id, so no new pipe entity is ever created from a loss row.
			return false;
		}

		protected override bool CanUpdate(string id)
		{
			return base.CanUpdate(id);
		}
	}
}
