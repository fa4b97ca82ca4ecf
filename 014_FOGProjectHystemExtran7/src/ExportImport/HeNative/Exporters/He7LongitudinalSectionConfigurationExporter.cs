/*
 * Fills a longitudinal section configuration data object from one geodatabase row. The constructor
 * binds ExportedElement to the structure element for this table. The Assign override then reads
 * each column by its literal name and writes the value into the entity property of the same name.
 * Values are read in three ways: GetRowValue<string> for text, GetRowValueOrDefault for plain
 * value properties, and GetNullableRowValue where the entity keeps a nullable value. Short columns
 * are cast straight into the line type and hatch pattern enums.
 */
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Represents the exporter class for longitudinal section configurations.
    /// </summary>
    internal sealed class He7LongitudinalSectionConfigurationExporter :
        He7IndependentElementExporter<EvdaniaLaengsschnittKonfigurationDO>
    {
        /// <inheritdoc />
        public He7LongitudinalSectionConfigurationExporter(IFogProject project) : base(project)
        {
            // Assign reads every column through ExportedElement, so it has to be bound here before
            // any row is assigned.
            ExportedElement = Structure[He7StructureConstants.LongitudinalSectionConfiguration.ELEMENT_NAME];
        }

        /// <inheritdoc />
        protected override void Assign(EvdaniaLaengsschnittKonfigurationDO entity,
            ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            // Column names in this method are literal strings rather than constants. Renaming a
            // column in the table needs the same change here.
            entity.SchriftbandEintraege =
                ExportedElement.GetRowValue<string>(row, "SchriftbandEintraege");
            entity.SchriftbandLangeBez =
                ExportedElement.GetRowValueOrDefault<bool>(row, "SchriftbandLangeBez");
            entity.LegendNurVerwProfile =
                ExportedElement.GetRowValueOrDefault<bool>(row,
                    "LegendNurVerwProfile");
            entity.SchraffFarbeProfilRGB =
                ExportedElement.GetRowValueOrDefault<int>(row,
                    "SchraffFarbeProfilRGB");
            // This index and the three RGB and index columns below it use GetNullableRowValue, so
            // an empty cell stays null in the entity. SchraffFarbeProfilRGB above goes through
            // GetRowValueOrDefault instead.
            entity.SchraffFarbeProfilIdx =
                ExportedElement.GetNullableRowValue<short>(row,
                    "SchraffFarbeProfilIdx");
            entity.SchraffFarbeGLRGB =
                ExportedElement.GetNullableRowValue<int>(row,
                    "SchraffFarbeGLRGB");
            entity.SchraffFarbeGLIdx =
                ExportedElement.GetNullableRowValue<short>(row,
                    "SchraffFarbeGLIdx");
            entity.SchraffFarbeSchriftRGB =
                ExportedElement.GetNullableRowValue<int>(row,
                    "SchraffFarbeSchriftRGB");
            entity.SchraffFarbeSchriftIdx =
                ExportedElement.GetNullableRowValue<short>(row,
                    "SchraffFarbeSchriftIdx");
            entity.SchraffSchriftband =
                ExportedElement.GetRowValueOrDefault<bool>(row, "SchraffSchriftband");
            entity.SchraffGL =
                ExportedElement.GetRowValueOrDefault<bool>(row, "SchraffGL");
            entity.SchraffProfil =
                ExportedElement.GetRowValueOrDefault<bool>(row, "SchraffProfil");
            entity.SchraffWasserstandUseGLColor =
                ExportedElement.GetRowValueOrDefault<bool>(row,
                    "SchraffWasserstandUseGLColor");
            entity.SchraffProfilUseElemColor =
                ExportedElement.GetRowValueOrDefault<bool>(row,
                    "SchraffProfilUseElemColor");
            // The three AlphaPcnt columns are copied as stored with no range check, so any integer
            // in the row reaches the entity unchanged.
            entity.SchraffSchriftbandAlphaPcnt =
                ExportedElement.GetRowValueOrDefault<int>(row,
                    "SchraffSchriftbandAlphaPcnt");
            entity.SchraffGLAlphaPcnt =
                ExportedElement.GetRowValueOrDefault<int>(row,
                    "SchraffGLAlphaPcnt");
            entity.SchraffProfilAlphaPcnt =
                ExportedElement.GetRowValueOrDefault<int>(row,
                    "SchraffProfilAlphaPcnt");
            entity.ZeichneAnschlusskr =
                ExportedElement.GetRowValueOrDefault<bool>(row,
                    "ZeichneAnschlusskr");
            // Hoehenfaktor, Texthoehe and TextbreitenFaktor are copied as doubles without scaling
            // or validation.
            entity.Hoehenfaktor =
                ExportedElement.GetRowValueOrDefault<double>(row,
                    "Hoehenfaktor");
            entity.Texthoehe =
                ExportedElement.GetRowValueOrDefault<double>(row, "Texthoehe");
            entity.TextbreitenFaktor =
                ExportedElement.GetRowValueOrDefault<double>(row, "TextbreitenFaktor");
            entity.KurzeWasserstMarken =
                ExportedElement.GetRowValueOrDefault<bool>(row,
                    "KurzeWasserstMarken");
            entity.UseRohrSimLaenge =
                ExportedElement.GetRowValueOrDefault<bool>(row,
                    "UseRohrSimLaenge");
            entity.UseDEM =
                ExportedElement.GetRowValueOrDefault<bool>(row,
                    "UseDEM");
            entity.ShowAnschlSohle =
                ExportedElement.GetRowValueOrDefault<bool>(row,
                    "ShowAnschlSohle");
            entity.ShowAnschlProfil =
                ExportedElement.GetRowValueOrDefault<bool>(row,
                    "ShowAnschlProfil");
            entity.ShowAnschlDurchm =
                ExportedElement.GetRowValueOrDefault<bool>(row,
                    "ShowAnschlDurchm");
            // AnschlFaktor, DefaultLaengeSBW and LaengeTextVersteckt are copied as plain doubles
            // in the same way.
            entity.AnschlFaktor =
                ExportedElement.GetRowValueOrDefault<double>(row, "AnschlFaktor");
            entity.DefaultLaengeSBW =
                ExportedElement.GetRowValueOrDefault<double>(row,
                    "DefaultLaengeSBW");
            entity.LaengeTextVersteckt =
                ExportedElement.GetRowValueOrDefault<double>(row, "LaengeTextVersteckt");
            // Schriftart is copied as returned by GetRowValue, with no defaulting.
            entity.Schriftart = ExportedElement.GetRowValue<string>(row, "Schriftart");
            // The five Farbe columns for RL1 to RL4 and RLTW are read as plain int values.
            entity.RL1Farbe = ExportedElement.GetRowValueOrDefault<int>(row, "RL1Farbe");
            entity.RL2Farbe = ExportedElement.GetRowValueOrDefault<int>(row, "RL2Farbe");
            entity.RL3Farbe = ExportedElement.GetRowValueOrDefault<int>(row, "RL3Farbe");
            entity.RL4Farbe = ExportedElement.GetRowValueOrDefault<int>(row, "RL4Farbe");
            entity.RLTWFarbe =
                ExportedElement.GetRowValueOrDefault<int>(row, "RLTWFarbe");
            // Each line type is stored as a short and cast straight to
            // EEvdaniaLaengsschnittLinientyp. A C# enum cast does not check the value, so a stored
            // 7 becomes (EEvdaniaLaengsschnittLinientyp)7 even if no member has that value.
            entity.RL1LineType =
                (EEvdaniaLaengsschnittLinientyp)ExportedElement.GetRowValueOrDefault<short>(row, "RL1LineType");
            entity.RL2LineType =
                (EEvdaniaLaengsschnittLinientyp)ExportedElement.GetRowValueOrDefault<short>(row, "RL2LineType");
            entity.RL3LineType =
                (EEvdaniaLaengsschnittLinientyp)ExportedElement.GetRowValueOrDefault<short>(row, "RL3LineType");
            entity.RL4LineType =
                (EEvdaniaLaengsschnittLinientyp)ExportedElement.GetRowValueOrDefault<short>(row, "RL4LineType");
            entity.RLTWLineType =
                (EEvdaniaLaengsschnittLinientyp)ExportedElement.GetRowValueOrDefault<short>(row, "RLTWLineType");
            // Both hatch patterns follow the same unchecked short-to-enum cast, here into
            // EEvdaniaLaengsschnittSchraffurTyp.
            entity.SchraffGLPattern =
                (EEvdaniaLaengsschnittSchraffurTyp)ExportedElement.GetRowValueOrDefault<short>(row, "SchraffGLPattern");
            entity.SchraffProfilPattern =
                (EEvdaniaLaengsschnittSchraffurTyp)ExportedElement.GetRowValueOrDefault<short>(row, "SchraffProfilPattern");
        }
    }
}
