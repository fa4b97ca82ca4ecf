using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Utils;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Exports the rows of a site area element as native areas: connection, runoff concentration and
    /// parameter set fields, the area type and the size in hectares with its centroid.
    /// </summary>
    internal abstract class He7AreaExporter : He7IndependentElementExporter<FlaecheDO>
    {
        private Dictionary<string, He7AreaType?> m_areaTypeByParameterSet;

        protected He7AreaExporter(IFogProject project)
            : base(project)
        {
        }

        protected override bool SupportsGroupFiltering
        {
            get { return true; }
        }

        protected override void DoExport(IHe7NativeObjectModel model)
        {
            // Read once per export, before any row is assigned.
            m_areaTypeByParameterSet = GetAreaTypeByParameterSet();
            base.DoExport(model);
        }

        protected override bool IgnoreInserting(IRow row)
        {
            return base.IgnoreInserting(row) || IsIgnoredBySpecialOptions(row);
        }

        protected override bool IgnoreUpdating(IRow row)
        {
            return base.IgnoreUpdating(row) || IsIgnoredBySpecialOptions(row);
        }

        /// <summary>
        /// With the options set, an area without storm inlet and stormwater treatment, or without a
        /// runoff parameter set, is neither inserted nor updated.
        /// </summary>
        private bool IsIgnoredBySpecialOptions(IRow row)
        {
            if (SpecialExportOptions == null)
            {
                return false;
            }
            bool notConnected = string.IsNullOrEmpty(ExportedElement.GetRowValue<string>(row, "StormInletID")) &&
                                string.IsNullOrEmpty(ExportedElement.GetRowValue<string>(row, "StormwaterTreatmentID"));
            bool noParameterSet = string.IsNullOrEmpty(ExportedElement.GetRowValue<string>(row, "ParameterSetId"));
            return SpecialExportOptions.IgnoreAreasWithoutConnection && notConnected ||
                   SpecialExportOptions.IgnoreAreasWithoutRunoffParameter && noParameterSet;
        }

        protected override void Assign(FlaecheDO entity, IRowBuffer row)
        {
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Remark");
            entity.Zusatztext1 = ExportedElement.GetRowValue<string>(row, "AdditionalText1");
            entity.Zusatztext2 = ExportedElement.GetRowValue<string>(row, "AdditionalText2");
            entity.ZuordnungGesperrt = ExportedElement.GetRowValueOrDefault<bool>(row, "LockedAssignment");
            entity.Haltung = ExportedElement.GetRowValue<string>(row, "StormInletID");
            entity.Regenwasserbehandlung = ExportedElement.GetRowValue<string>(row, "StormwaterTreatmentID");
            entity.Regenschreiber = ExportedElement.GetRowValue<string>(row, "RaingaugeId");

            entity.BerechnungSpeicherkonstante = He7NativeDomainsConverter.GetNativeHe7RunoffConcentrations(
                ExportedElement.GetNullableRowValue<RunoffConcentrations>(row, "RunoffConcentration"));
            entity.Neigungsklasse = He7NativeDomainsConverter.GetNativeHe7SlopeClass(
                ExportedElement.GetNullableRowValue<HeSlopeClass>(row, "SlopeClass"));
            entity.AnzahlSpeicher = ExportedElement.GetRowValueOrDefault<int>(row, "StoragesCount");
            entity.Speicherkonstante = ExportedElement.GetRowValueOrDefault<double>(row, "StorageCoefficient");
            entity.LaengsteFliesszeitKanal = ExportedElement.GetRowValueOrDefault<double>(row, "TravelTimeChannel");
            entity.FliesszeitOberflaeche = ExportedElement.GetNullableRowValue<double>(row, "TravelTimeSurface");
            entity.Schwerpunktlaufzeit = ExportedElement.GetRowValueOrDefault<double>(row, "LagTime");

            string parameterSet = ExportedElement.GetRowValue<string>(row, "ParameterSetId");
            entity.Parametersatz = string.IsNullOrEmpty(parameterSet) ? null : parameterSet;
            entity.Flaechengruppe = ExportedElement.GetRowValueOrDefault<EFlaechengruppe>(row, "AreaGroup");
            entity.Belastungskategorie = ExportedElement.GetRowValueOrDefault<EBelastungskategorie>(row, "PollutionCategory");

            entity.Typ = (ETypFlaechenArt2)He7NativeDomainsConverter.GetNativeHe7AreaType(GetAreaType(row));
            entity.Flaechentyp = GetFlaechentyp(parameterSet);

            AssignAreaValue(entity, row);
        }

        /// <summary>
        /// Writes the size in hectares and, when there is one, the centroid of the area.
        /// </summary>
        protected void AssignAreaValue(FlaecheDO entity, IRowBuffer row)
        {
            IPoint centroid;
            entity.Groesse = GetAreaInHa(row, out centroid);
            bool hasCentroid = centroid != null && !centroid.IsEmpty;
            entity.GeomSchwerpunktXKoordinate = hasCentroid ? centroid.X : (double?)null;
            entity.GeomSchwerpunktYKoordinate = hasCentroid ? centroid.Y : (double?)null;
        }

        /// <summary>
        /// The size of the shape in hectares, measured in the calculation spatial reference, and
        /// the centroid in that reference; an area without shape has size 0 and no centroid.
        /// </summary>
        protected virtual double GetAreaInHa(IRowBuffer row, out IPoint centroid)
        {
            IGeometry geometry = ((IFeatureBuffer)row).Shape;
            if (GeometryUtils.IsNullOrEmpty(geometry))
            {
                centroid = null;
                return 0;
            }
            IGeometry calcGeometry = geometry.SpatialReference is IGeographicCoordinateSystem
                                         ? GeometryUtils.CopyAndProject(geometry, Structure.CalculationSpatialReference)
                                         : geometry;
            centroid = He7SafeAreaCentroidProvider.GetCentroid(calcGeometry);
            return AreaHelper.GetAreaInHa(row, Structure.CalculationSpatialReference);
        }

        /// <summary>
        /// The area type of the row's runoff parameter set; a row without a known parameter set
        /// gets the default type.
        /// </summary>
        protected virtual He7AreaType GetAreaType(IRowBuffer row)
        {
            string parameterSet = ExportedElement.GetRowValue<string>(row, "ParameterSetId");
            He7AreaType? areaType;
            if (!string.IsNullOrEmpty(parameterSet) && m_areaTypeByParameterSet != null &&
                m_areaTypeByParameterSet.TryGetValue(parameterSet, out areaType) && areaType.HasValue)
            {
                return areaType.Value;
            }
            return default(He7AreaType);
        }

        /// <summary>
        /// Impermeable or permeable after the type of the runoff parameter set; without a known
        /// parameter set the surface form stays undetermined.
        /// </summary>
        protected virtual EFlaechentyp GetFlaechentyp(string parameterSet)
        {
            He7AreaType? areaType;
            if (string.IsNullOrEmpty(parameterSet) || m_areaTypeByParameterSet == null ||
                !m_areaTypeByParameterSet.TryGetValue(parameterSet, out areaType))
            {
                return EFlaechentyp.Oberflaechenform_unbestimmt;
            }
            return He7NativeDomainsConverter.GetNativeHe7AreaType(areaType) == ETypFlaechenArt.undurchlaessige_Flaeche
                       ? EFlaechentyp.undurchlaessige_Flaeche
                       : EFlaechentyp.durchlaessige_Flaeche;
        }

        private Dictionary<string, He7AreaType?> GetAreaTypeByParameterSet()
        {
            var result = new Dictionary<string, He7AreaType?>();
            IFogElement parameterElement = Structure["RunoffParameters"];
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(parameterElement.ESRITable, null, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    string name = parameterElement.GetRowValue<string>(row, "Name");
                    // The first row of a name wins.
                    if (!string.IsNullOrEmpty(name) && !result.ContainsKey(name))
                    {
                        result.Add(name, parameterElement.GetNullableRowValue<He7AreaType>(row, "Type"));
                    }
                }
            }
            return result;
        }
    }
}
