/*
 * Holds a flat record of int and double values that other code fills and reads through public
 * setters and getters, with no logic, checks or derived values of its own.
 */
namespace FOG.Project.HystemExtran7.Network.Statistics
{
  /// <summary>
  /// Being internal, the type can be used only within its own assembly.
  /// </summary>
  internal class He7NetworkStatistic
  {
    /// <summary>
    /// The class sets no initial values, so every int here starts at 0 and accepts any value,
    /// negatives included.
    /// </summary>
    public int AnzahlAussengebiete { get; set; }
    public int AnzahlDrosseln { get; set; }
    public int AnzahlEinzeleinleiter { get; set; }
    public int AnzahlElemente { get; set; }
    public int AnzahlFlaechen { get; set; }
    public int AnzahlFreieAuslaesse { get; set; }
    public int AnzahlGS { get; set; }
    public int AnzahlHRegler { get; set; }
    public int AnzahlHaltungen { get; set; }
    public int AnzahlPumpen { get; set; }
    public int AnzahlQRegler { get; set; }
    public int AnzahlRegenschreiber { get; set; }
    public int AnzahlSchaechte { get; set; }
    public int AnzahlSchieber { get; set; }
    public int AnzahlSpeicherschaechte { get; set; }
    public int AnzahlVersickerungselemente { get; set; }
    public int AnzahlTorAuslaesse { get; set; }
    public int AnzahlWehre { get; set; }
    /// <summary>
    /// Min/max pairs are not kept in order by this class. A pair the provider saw no value for
    /// keeps its seeds, double.MaxValue for the minimum and double.MinValue for the maximum.
    /// </summary>
    public double DeckelhoeheMax { get; set; }
    public double DeckelhoeheMin { get; set; }
    /// <summary>
    /// Nothing links the parts to the totals: setting a part leaves FlaecheGesamt, and each Gesamt
    /// value in the later groups, unchanged.
    /// </summary>
    public double FlaecheDurchlaessig { get; set; }
    public double FlaecheUndurchlaessig { get; set; }
    public double FlaecheOhneParameter { get; set; }
    public double FlaecheGesamt { get; set; }
    public double FlaecheDurchlaessigConnected { get; set; }
    public double FlaecheUndurchlaessigConnected { get; set; }
    public double FlaecheOhneParameterConnected { get; set; }
    public double FlaecheGesamtConnected { get; set; }
    /// <summary>
    /// Unlike the two groups above, this group has no OhneParameter value.
    /// </summary>
    public double FlaecheDurchlaessigConnectedAndActive { get; set; }
    public double FlaecheUndurchlaessigConnectedAndActive { get; set; }
    public double FlaecheGesamtConnectedAndActive { get; set; }
    public double FlaecheAussengebiete { get; set; }
    public double SanitaryCatchmentArea { get; set; }
    public double GelaendeMax { get; set; }
    public double GelaendeMin { get; set; }
    public double LaengeKanalnetz { get; set; }
    public double RohrgefaelleMax { get; set; }
    public double RohrgefaelleMin { get; set; }
    /// <summary>
    /// RohrgefaelleMittel is stored as given and is not worked out from RohrgefaelleMin and
    /// RohrgefaelleMax.
    /// </summary>
    public double RohrgefaelleMittel { get; set; }
    public double RohrlaengeMax { get; set; }
    public double RohrlaengeMin { get; set; }
    public double RohrsohleMax { get; set; }
    public double RohrsohleMin { get; set; }
    public double RohrVolumen { get; set; }
    /// <summary>
    /// Subnetze and SubnetzeOhneAuslass are set independently, and nothing keeps
    /// SubnetzeOhneAuslass at or below Subnetze.
    /// </summary>
    public int Subnetze { get; set; }
    public double SchachtsohleMax { get; set; }
    public double SchachtsohleMin { get; set; }
    public int SubnetzeOhneAuslass { get; set; }
  }
}
