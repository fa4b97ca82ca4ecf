/*
 * Exports 2D ground-class rows into Bodenklasse2DDO entities. Assign copies the ID as the name,
 * along with the description, the Manning-Strickler coefficient and the water-level-dependence
 * flag. When that flag is set and an ID exists, AssignTable loads the matching ground class
 * through a filtered dataset and copies its table points as water level and value pairs.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groundclass2D;
using FOG.Project.Objects.RowDataset;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;

#endregion

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal class He7Groundclass2DExporter : He7IndependentElementExporter<Bodenklasse2DDO>
    {
        #region Constructor

        public He7Groundclass2DExporter(IFogProject project) : base(project)
        {
            ExportedElement = Structure["Groundtypes"];
        }

        #endregion

        #region Overrides of He7IndependentElementExporter<Bodenklasse2DDO>

        protected override void Assign(Bodenklasse2DDO entity, IRowBuffer row)
        {
            int? id = ExportedElement.GetNullableRowValue<int>(row, "ID");
            if (id.HasValue)
            {
                // The integer ID becomes the entity name, formatted with the invariant culture; a
                // row without an ID leaves the name unchanged.
                entity.Name = id.Value.ToString(CultureInfo.InvariantCulture);
            }

            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Description");

            // A missing coefficient becomes 0 and a missing dependence flag becomes false, so such
            // rows never get a table.
            entity.ManningStricklerBeiwert = ExportedElement
                .GetNullableRowValue<double>(row, "ManningStricklerCoefficient")
                .GetValueOrDefault();

            entity.IstTiefenabhaengig = ExportedElement.GetNullableRowValue<bool>(row, "IsKstWaterlevelDependent").GetValueOrDefault();
            
            if (entity.IstTiefenabhaengig && id.HasValue)
            {
                AssignTable(entity, id.Value);    
            }
        }

        private void AssignTable(Bodenklasse2DDO entity, int id)
        {
            // A new dataset is opened and disposed for every water-level-dependent row, filtered
            // on this ID only.
            using (He7Groundclass2DDataset dataset = new He7Groundclass2DDataset(Structure))
            {
                string whereClause = ExportedElement.FieldEquals("ID", id);
                IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
                dataset.LoadDataByFilter(queryFilter);

                // Only the first matching ground class is used; if none matches, Tabelle keeps its
                // previous value.
                IHe7Groundclass2D groundclass2D = dataset.Items.FirstOrDefault();

                if (groundclass2D != null)
                {
                    List<EvdaniaKeyValuePair<double, double>> tabelle = new List<EvdaniaKeyValuePair<double, double>>();

                    foreach (IHe7Groundclass2DTabularPoint tabularPoint in groundclass2D.TableValues)
                    {
                        tabelle.Add(new EvdaniaKeyValuePair<double, double>(tabularPoint.Waterlevel, tabularPoint.ManningStricklerValue));
                    }

                    entity.Tabelle = tabelle;
                }
            }
        }

        /// <summary>
        /// Row IDs are converted with the invariant culture, so the key text does not depend on the
        /// machine's culture settings.
        /// </summary>
        protected override string ConvertRowIdToString(object rowID)
        {
            return Convert.ToString(rowID, CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
