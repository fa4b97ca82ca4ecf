/*
 * Copies a rain series record onto an IHe7RainSerie, and callers choose whether the name and the
 * raingauge link are set. Data basis and method text are cut to 200 characters, and a
 * DateTime.MinValue start or end becomes null. All precipitation points are written through one
 * batch inserter.
 */
using System;

using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainSeries;
using FOG.Project.Structure;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
	/// <summary>
	/// Keeps only the structure, which is used to look up the raingauge IDs that already exist.
	/// </summary>
	internal class He7RainSeriesAssigner
	{
		private readonly IFogStructure m_structure;

		public He7RainSeriesAssigner(IFogStructure structure)
		{
			m_structure = structure;
		}

		/// <summary>
		/// If assignName is false, the serie's existing Name is left untouched; if assignRaingauge
		/// is false, RaingaugeId is left unchanged.
		/// </summary>
		public void Assign(RegenreiheDO entity, IHe7RainSerie rainSerie, bool assignName, bool assignRaingauge)
		{
			if (assignName)
			{
				rainSerie.Name = entity.Name;
			}

			rainSerie.Comment = entity.Kommentar;
			rainSerie.RainInterval = entity.Intervallbreite;
			rainSerie.ModelRain = entity.Modellregen;
			// A string of 200 characters or fewer is kept as it is, and a longer one is cut to its
			// first 200, so 250 characters become 200. Null stays null through the ?. operator.
			rainSerie.DataBasis = entity.Datengrundlage != null && entity.Datengrundlage.Length <= 200
				? entity.Datengrundlage
				: entity.Datengrundlage?.Substring(0, 200);
			rainSerie.Method = entity.Methode != null && entity.Methode.Length <= 200
				? entity.Methode
				: entity.Methode?.Substring(0, 200);
			rainSerie.DurationPeriod = entity.Dauerstufe;
			rainSerie.RecurrenceInterval = entity.Wiederkehrzeit;
			// The link is set only when the name is non-empty and matches an ID already present in
			// the Raingauge element; otherwise RaingaugeId keeps its previous value. The ID list
			// is fetched again on every call.
			if (assignRaingauge && 
				!string.IsNullOrEmpty(entity.Regenschreiber) &&
				 m_structure["Raingauge"].GetAllIds(null).Contains(entity.Regenschreiber))
			{
				rainSerie.RaingaugeId = entity.Regenschreiber;
			}

			rainSerie.Station = entity.Station;
			rainSerie.RainStart = ConvertHeDateTimeToNullableDateTime(entity.Regenbeginn);
			rainSerie.RainEnd = ConvertHeDateTimeToNullableDateTime(entity.Regenende);

			// Points are added in the order of entity.Niederschlag, with null rain values passed
			// on as null, and the inserter is disposed at the end of the block.
			using (var inserter = rainSerie.TableValues.CreateBatchInserter())
			{
				foreach (EvdaniaKeyValuePair<DateTime, double?> rainData in entity.Niederschlag)
				{
					inserter.Add(new He7RainSerieTabularPoint()
					{
						Time = rainData.Key,
						Rain = rainData.Value,
					});
				}
			}
		}

		/// <summary>
		/// DateTime.MinValue stands for no date and becomes null; any other date passes through
		/// unchanged.
		/// </summary>
		private DateTime? ConvertHeDateTimeToNullableDateTime(DateTime value)
		{
			return value != DateTime.MinValue ? value : (DateTime?)null;
		}
	}
}
