/*
 * Exports catchment rows as standard catchment entities. It copies the IDs and texts, converts the
 * polygon geometry into the calculation spatial reference, and computes the size in hectares from
 * that geometry. A row is linked to either a stormwater treatment or a storm inlet.
 */
namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    using ESRI.ArcGIS.Geodatabase;

    using FOG.Common.ArcGisSystem;

    using Evdania.Extran.Data.DataObjects;

    internal class He7CatchmentExporter
        : He7IndependentElementExporter<GipsEinzugsflaecheDO>
    {
        #region Constructors

        public He7CatchmentExporter(Interfaces.IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["Catchment"];
        }

        #endregion Constructors

        #region Properties

        protected override bool SupportsGroupFiltering => true;

        #endregion Properties

        #region Methods

        protected override void Assign(
            GipsEinzugsflaecheDO entity,
            IRowBuffer row)
        {
            // Every exported catchment gets the standard type and is flagged as a catchment,
            // whatever the row contains.
            entity.Typ = EGipsEinzugsflaechenTyp.Standard;
            entity.IsEinzugsflaeche = true;
            entity.Name = ExportedElement.GetRowValue<string>(row, "CatchmentID");
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Remark");
            entity.Zusatztext1 = ExportedElement.GetRowValue<string>(row, "AdditionalText1");
            entity.Zusatztext2 = ExportedElement.GetRowValue<string>(row, "AdditionalText2");
            entity.AlkisId = ExportedElement.GetRowValue<string>(row, "Kennzeichen");
            entity.Geometry = DotSpatialPolygonConverter.GetDotSpatialMultipolygonFromEsriRow(
                row,
                Structure.CalculationSpatialReference);
            // The size is computed from the row geometry in the calculation spatial reference, not
            // read from a field.
            entity.Groesse = AreaHelper.GetAreaInHa(row, Structure.CalculationSpatialReference);
            entity.Regenwasserbehandlung = ExportedElement.GetRowValue<string>(row, "StormwaterTreatmentID");
            // A catchment with a stormwater treatment ID gets a null Haltung; only when that ID is
            // null or empty is the storm inlet ID used, e.g. no treatment and inlet "H1" gives
            // Haltung "H1".
            entity.Haltung = string.IsNullOrEmpty(entity.Regenwasserbehandlung) ?
                ExportedElement.GetRowValue<string>(row, "StormInletID") : null;
        }

        #endregion Methods
    }
}
