/*
 * Imports native pipe-like entities (any KanteDO subtype T) as rows of the Pipe element, each with
 * a derived structure type and a line geometry. DoImport builds a pipes cache and a locator for
 * missing node coordinates, then runs the base import, whose Assign calls need both. End points
 * come from the ManholeCoordinateLocator that callers set. Only a weir whose located end is paired
 * with an unlocated outlet gets a computed end point.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Cache;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.Auxiliary;
using Evdania.Extran.Data.DataObjects;
using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
	internal sealed class He7ParentPipesImporter<T> : He7SingleElementCenteredSectionImporter<T>, IHe7NativeManholeLocatorUser where T : KanteDO
	{
		/// <summary>
		/// Set only in DoImport, and GetPipeStructureType reads it, so it stays null until DoImport
		/// has run.
		/// </summary>
		private He7NativePipesCache m_nativeCache;

		private He7MissingNodeCoordinatesLocator m_missingCoordinatesLocator;

		/// <summary>
		/// Must be set before importing, because Assign uses it without a null check.
		/// </summary>
		public IManholeCoordinateLocator ManholeCoordinateLocator { get; set; }

		public He7ParentPipesImporter(IFogStructure structure)
			: base(structure)
		{
			base.ElementToImportInto = base.Structure["Pipe"];
		}

		protected override void DoImport(IHe7NativeObjectModel model)
		{
			m_nativeCache = new He7NativePipesCache(model);
			m_nativeCache.CacheStructures();
			m_missingCoordinatesLocator = new He7MissingNodeCoordinatesLocator
			{
				TargetSpatialReference = base.ElementToImportInto.ESRISpatialReference
			};
			// The locator is created and initialized before base.DoImport so that it is ready for
			// every Assign call.
			m_missingCoordinatesLocator.Initialize();
			base.DoImport(model);
		}

		protected override void Assign(T entity, IRowBuffer row)
		{
			base.ElementToImportInto.SetRowValue(row, "PipeID", entity.Name);
			base.ElementToImportInto.SetRowValue(row, "Remark", entity.Kommentar);
			base.ElementToImportInto.SetRowValue(row, "AdditionalText1", entity.Zusatztext1);
			base.ElementToImportInto.SetRowValue(row, "AdditionalText2", entity.Zusatztext2);
			base.ElementToImportInto.SetRowValue(row, "FromManholeID", entity.SchachtOben);
			base.ElementToImportInto.SetRowValue(row, "ToManholeID", entity.SchachtUnten);
			// The cross-section is always circular, and the special cross-section and Type columns
			// are cleared whatever the entity holds.
			base.ElementToImportInto.SetRowValue(row, "CrossSectionType", He7StandardCrossSections.Circular);
			base.ElementToImportInto.SetRowValue(row, "SpecialCrossSectionId", null);
			base.ElementToImportInto.SetRowValue(row, "PlanningState", (short)entity.Planungsstatus);
			base.ElementToImportInto.SetRowValue(row, "StructureType", GetPipeStructureType(entity.Name));
			base.ElementToImportInto.SetRowValue(row, "Type", null);
			KnotenDO schachtObenRef = entity.SchachtObenRef;
			KnotenDO schachtUntenRef = entity.SchachtUntenRef;
			IPoint2D fromCoordinates = ManholeCoordinateLocator.GetNodeCoordinates(entity.SchachtObenRef, entity.SchachtOben, ImportMode);
			IPoint2D toCoordinates = ManholeCoordinateLocator.GetNodeCoordinates(entity.SchachtUntenRef, entity.SchachtUnten, ImportMode);
			// This covers a weir whose downstream node is an outlet without coordinates: its end
			// is computed relative to the upstream point. For example, with from = (x, y), to =
			// null, a WehrDO and a SchachtUntenRef that is an AuslassDO, the line runs from (x, y)
			// to MissingX/MissingY. The next branch is the mirror case for an upstream outlet.
			if (fromCoordinates != null && toCoordinates == null && entity is WehrDO && schachtUntenRef is AuslassDO)
			{
				m_missingCoordinatesLocator.CalculateRelativeTo(fromCoordinates);
				AssignToLine(row, fromCoordinates.X, fromCoordinates.Y, m_missingCoordinatesLocator.MissingX, m_missingCoordinatesLocator.MissingY);
			}
			else if (fromCoordinates == null && toCoordinates != null && entity is WehrDO && schachtObenRef is AuslassDO)
			{
				m_missingCoordinatesLocator.CalculateRelativeTo(toCoordinates);
				AssignToLine(row, m_missingCoordinatesLocator.MissingX, m_missingCoordinatesLocator.MissingY, toCoordinates.X, toCoordinates.Y);
			}
			else
			{
				// In every other case the coordinates pass through unchanged, and an unlocated end
				// becomes a null X and Y through the null-conditional access.
				AssignToLine(row, fromCoordinates?.X, fromCoordinates?.Y, toCoordinates?.X, toCoordinates?.Y);
			}
		}

		/// <summary>
		/// The checks run in a fixed order and the first hit wins. An ID cached as both a pump and
		/// a weir yields Pump, and an ID found in none of the sets yields Pipe.
		/// </summary>
		private HePipeStructureType GetPipeStructureType(string pipeId)
		{
			if (m_nativeCache.ContainsOrifice(pipeId))
			{
				return HePipeStructureType.Orifice;
			}
			if (m_nativeCache.ContainsPump(pipeId))
			{
				return HePipeStructureType.Pump;
			}
			if (m_nativeCache.ContainsWeir(pipeId))
			{
				return HePipeStructureType.Weir;
			}
			if (m_nativeCache.ContainsThrottle(pipeId))
			{
				return HePipeStructureType.Throttle;
			}
			if (m_nativeCache.ContainsValve(pipeId))
			{
				return HePipeStructureType.Valve;
			}
			return HePipeStructureType.Pipe;
		}
	}
}
