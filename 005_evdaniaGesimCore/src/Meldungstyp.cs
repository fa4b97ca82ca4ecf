/*
 * Four message severity levels, from information up to fatal error.
 */
namespace evdania.Gesim.Core
{
  public enum Meldungstyp
  {
    Info,
    Warnung,
    Fehler,
    FatalerFehler
  }
}
