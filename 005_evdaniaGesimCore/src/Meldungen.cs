using System.Collections.Generic;

namespace evdania.Gesim.Core
{
  /// <summary>
  /// Messages collected during a run, each with its type label (e.g. the text for
  /// Meldungstyp.Warnung) and its text, in the order they were added.
  /// </summary>
  public static class Meldungen
  {
    private static readonly List<KeyValuePair<string, string>> liste = new List<KeyValuePair<string, string>>();

    public static void Add(string typ, string text)
    {
      liste.Add(new KeyValuePair<string, string>(typ, text));
    }

    public static IList<KeyValuePair<string, string>> Liste
    {
      get { return liste.AsReadOnly(); }
    }
  }
}
