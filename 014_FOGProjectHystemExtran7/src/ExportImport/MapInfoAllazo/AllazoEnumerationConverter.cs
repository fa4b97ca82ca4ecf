/*
 * Maps text values from ALLAZO MapInfo tables to Evdania enum members for flow type, drainage
 * system, planning status, material and profile type. Each method returns a fixed fallback member
 * for empty or unrecognised input instead of rejecting the value. The material method first checks
 * a few table codes and then falls back to parsing enum names.
 */
using System;
using System.Diagnostics;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace FOG.Project.HystemExtran7.ExportImport.MapInfoAllazo
{
    internal static class AllazoEnumerationConverter
    {
        public static EAbflussart GetAbflussartFromMapInfoString(string AbflussartID)
        {
            // Only an exact, case-sensitive match selects pressure flow; every other value,
            // including null or a differently cased spelling, yields Freispiegelabfluss.
            return ((AbflussartID == "Druckrohrleitung") ? EAbflussart.Druckabfluss : EAbflussart.Freispiegelabfluss);
        }

        public static EKanalart GetEntwaesserungssystemFromMapInfoString(string EntwaesserungssystemID)
        {
            if (String.IsNullOrWhiteSpace(EntwaesserungssystemID))
                return EKanalart.Mischsystem;

            // The comparison is case-insensitive because of ToLower, which uses the current
            // culture. For example, "Regenwasser" yields Regenwasserkanal. Unknown values fall
            // back to Mischsystem, the same result as for empty input.
            switch (EntwaesserungssystemID.ToLower())
            {
                case "mischwasser":
                // "gewässer" is mapped to Mischsystem together with "mischwasser".
                case "gewässer":
                    return EKanalart.Mischsystem;
                case "regenwasser":
                    return EKanalart.Regenwasserkanal;
                case "schmutzwasser":
                    return EKanalart.Schmutzwasserkanal;
                default:
                    return EKanalart.Mischsystem;
            }
        }

        public static EPlanungsstatus GetPlanungsstatusFromMapInfoString(string planungsstatusId)
        {
            if (String.IsNullOrWhiteSpace(planungsstatusId))
                return EPlanungsstatus.NichtBestimmt;

            // The value is lowercased before matching, so "In Betrieb" also yields InBetrieb.
            switch (planungsstatusId.ToLower())
            {
                case "in betrieb":
                    return EPlanungsstatus.InBetrieb;
                case "verdämmert":
                    return EPlanungsstatus.Verdaemmert;
                case "stillgelegt":
                // "nur für das prog" is treated as decommissioned, like "stillgelegt".
                case "nur für das prog":
                    return EPlanungsstatus.Stillgelegt;
                case "geplant":
                // "im bau" is grouped with "geplant" and yields Geplant.
                case "im bau":
                    return EPlanungsstatus.Geplant;
                default:
                    return EPlanungsstatus.NichtBestimmt;
            }
        }

        [DebuggerStepThrough]
        public static EMaterialart GetMaterialartFromMapInfoString(string materialart)
        {
            if (string.IsNullOrEmpty(materialart))
                return EMaterialart.NichtBestimmt;

            // Upper-casing first lets "ks" or "Ks" match the "KS" code.
            materialart = materialart.ToUpper();
            if (materialart == "DGR")
                return EMaterialart.Gussgeraet;
            if (materialart == "GUS")
                return EMaterialart.Guss;
            if (materialart == "KS")
                return EMaterialart.Kunststoff;
            if (materialart == "SOM")
                return EMaterialart.SonstigesMaterial;
            if (materialart == "STG")
                return EMaterialart.Steingueterra;
            try
            {
                // Any other text is parsed as an enum member name, ignoring case. Enum.Parse also
                // accepts numeric strings, so "3" becomes (EMaterialart)3. The IsDefined check
                // then returns NichtBestimmt when no member has that value.
                EMaterialart material = (EMaterialart)Enum.Parse(typeof(EMaterialart), materialart, true);
                if (Enum.IsDefined(typeof(EMaterialart), material))
                {
                    return material;
                }
            }
            catch (ArgumentException)
            {
                // Text that is neither a member name nor a number makes Enum.Parse throw
                // ArgumentException, which is caught here.
                return EMaterialart.NichtBestimmt;
            }
            return EMaterialart.NichtBestimmt;
        }

        public static EProfiltyp GetEProfiltypFromProfilzeichen(string profilZeichen)
        {
            // Matching is exact and case-sensitive. Eight codes map to Kreis. A null or unlisted
            // code falls to the default and yields Unbekannt.
            switch(profilZeichen)
            {
                case "D01":
                case "S91":
                case "S06":
                case "S07":
                case "S08":
                case "S14":
                case "S94":
                case "S93":
                    return EProfiltyp.Kreis;
                case "E01":
                    return EProfiltyp.Ei;
                case "K01":
                    return EProfiltyp.Kasten;
                case "M01":
                    return EProfiltyp.M1;
                default:
                    return EProfiltyp.Unbekannt;
            }
        }
    }
}
