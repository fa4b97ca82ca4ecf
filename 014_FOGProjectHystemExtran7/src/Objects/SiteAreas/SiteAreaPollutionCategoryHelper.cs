using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
  /// <summary>
  /// Maps an EFlaechengruppe area group to an EBelastungskategorie pollution category. Each listed
  /// group falls into Gewerbe, Wohnen or Sonstige, and everything else gives Keine.
  /// </summary>
  internal static class SiteAreaPollutionCategoryHelper
  {
    public static EBelastungskategorie GetPollutionCategoryFromAreaGroup(EFlaechengruppe flaechengruppe)
    {
      switch (flaechengruppe)
      {
        case EFlaechengruppe.Gewerbe:
        case EFlaechengruppe.Oeffentlich1:
        case EFlaechengruppe.Einzelflaeche:
        case EFlaechengruppe.Hafen:
          return EBelastungskategorie.Gewerbe;
        case EFlaechengruppe.Wohnen:
        case EFlaechengruppe.Oeffentlich2:
        case EFlaechengruppe.Sportanlage:
        case EFlaechengruppe.Schule:
        case EFlaechengruppe.Schwimmbad:
        case EFlaechengruppe.Kleingarten:
          return EBelastungskategorie.Wohnen;
        case EFlaechengruppe.Messe:
        case EFlaechengruppe.Krankenhaus:
        case EFlaechengruppe.Friedhof:
        case EFlaechengruppe.Autobahn:
        case EFlaechengruppe.Schiene:
        case EFlaechengruppe.Flughafen:
        case EFlaechengruppe.Forst:
        case EFlaechengruppe.Landwirtschaftlich:
          return EBelastungskategorie.Sonstige;
        // Keine, together with any value not listed above, including ones added to the enum later,
        // yields EBelastungskategorie.Keine.
        case EFlaechengruppe.Keine:
        default:
          return EBelastungskategorie.Keine;
      }
    }
  }
}
