/*
 * Exports segment classes to SegmentklasseDO entities, naming each entity after its integer ID and
 * copying description, value and type. For the two table types, a second query loads the same
 * class through He7Segmentclass2DDataset. Its time/value points are then copied into the entity's
 * time series. Row ids are converted with the invariant culture so the strings do not depend on
 * the current culture.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Segmentclass2D;
using FOG.Project.SpecificObjects.TabularData;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal class He7SegmentClassExporter : He7IndependentElementExporter<SegmentklasseDO>
    {
        public He7SegmentClassExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure[He7StructureConstants.SegmentClass.ELEMENT_NAME];
        }

        protected override void Assign(SegmentklasseDO entity, IRowBuffer row)
        {
            // The integer ID drives both the entity name and the table lookup below. If it is
            // null, neither happens and the entity keeps whatever name it already had.
            int? segmentClassId = ExportedElement.GetNullableRowValue<int>(row, "ID");

            if (segmentClassId != null)
            {
                entity.Name = segmentClassId.Value.ToString(CultureInfo.InvariantCulture);
            }

            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Description");

            // GetValueOrDefault turns a missing value into 0 and a missing type into the enum's
            // default member.
            entity.Wert = ExportedElement.GetNullableRowValue<double>(row, "Value").GetValueOrDefault();
            entity.Typ = ExportedElement.GetNullableRowValue<ESegmentklasse>(row, "Type").GetValueOrDefault();

            // In case of a time series, export the addictional table data
            if (segmentClassId != null)
            {
                // Only the two table types carry a time series. For example, ID 5 with type
                // TabelleMzwNorm queries the dataset for ID = 5, while any other type leaves
                // Zeitreihe untouched.
                if (entity.Typ == ESegmentklasse.TabelleMzwNorm || entity.Typ == ESegmentklasse.TabelleMzwNotOut)
                {
                    AssignTable(entity, segmentClassId.Value);
                }
            }
        }

        /// <summary>
        /// Row ids are formatted with the invariant culture so the resulting string is the same on
        /// every machine locale.
        /// </summary>
        protected override string ConvertRowIdToString(object rowID)
        {
            return System.Convert.ToString(rowID, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Opens a fresh dataset per call and disposes it through using. It loads the rows whose ID
        /// equals the class id and copies the points of the first match only.
        /// </summary>
        private void AssignTable(SegmentklasseDO entity, int id)
        {
            using(var items = new He7Segmentclass2DDataset(Structure))
            {
                string whereClause = FogQueryConstructor.FieldEquals(ExportedElement, "ID", id);
                var sqlOnlySegmentClass = GdbUtils.CreateQueryFilter(string.Empty, whereClause);

                items.LoadDataByFilter(sqlOnlySegmentClass);

                IHe7Segmentclass2D item = items.Items.FirstOrDefault();

                // With no matching row, Zeitreihe is left as it was rather than cleared.
                if (item != null)
                {
                    var points = new List<EvdaniaKeyValuePair<System.TimeSpan, double>>();

                    foreach (IHe7SegmentClassTabularPoint tableP in item.TableValues)
                    {
                        // Each table point becomes one TimeSpan/value pair, kept in table order.
                        points.Add(new EvdaniaKeyValuePair<System.TimeSpan, double>(tableP.Time, tableP.Value));
                    }
                    entity.Zeitreihe = points;
                }
            }
        }
    }
}
