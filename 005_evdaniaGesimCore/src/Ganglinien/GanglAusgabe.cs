/*
 * Writes one treatment plant's outflow hydrograph to a CSV file. The constructor opens the file
 * and writes the full header, WriteStep then appends one data row per time step, and Dispose
 * closes the file. When AusgabeGanglinien is false nothing is opened and _csv stays null, so
 * WriteStep may only be called when output is switched on; Dispose handles the null.
 */
using System;
using Evdania.IO;

namespace evdania.Gesim.Core.Ganglinien
{
  public class GanglAusgabe : IDisposable
  {
    private CSVWriterEx _csv;
    private const int DECIMALPLACES = 6;
    /// <summary>
    /// Used only for the start and end of the period in the header; step rows use the writer's own
    /// DateTime overload.
    /// </summary>
    private const string DATETIMEFORMAT = "dd.MM.yyyy HH:mm:ss";
    /// <summary>
    /// Unit labels for the KVALUE rows: each substance load is given in g/s and the flow in
    /// EINHEITQ as l/s.
    /// </summary>
    private const string EINHEITSG = "g/s";
    private string EINHEITQ = "l/s";

    public GanglAusgabe(Vars v)
    {
      if (!v.AusgabeGanglinien)
        return;

      _csv = new CSVWriterEx(v.NameAusgabedateiGanglinien, false, System.Text.Encoding.Default);
      
      WriteHeader(v);
    }

    public void WriteStep(DateTime step, double Q, double sfbsb, double sfcsb, double sfp, double sfnh4N, double sforgN, double sfno3N, double sfNges)
    {
      // Each data row starts with the V marker, followed by the time and then the eight values in
      // the same order as the HEADER_V columns and KVALUE indexes 1 to 8.
      _csv.Write("V");
      _csv.Write(step);
      // Every value column is written with DECIMALPLACES, six digits after the point.
      _csv.Write(Q, DECIMALPLACES);
      _csv.Write(sfbsb, DECIMALPLACES);
      _csv.Write(sfcsb, DECIMALPLACES);
      _csv.Write(sfp, DECIMALPLACES);
      _csv.Write(sfnh4N, DECIMALPLACES);
      _csv.Write(sforgN, DECIMALPLACES);
      _csv.Write(sfno3N, DECIMALPLACES);
      _csv.Write(sfNges, DECIMALPLACES);
      _csv.NextLine();
    }

    private void WriteHeader(Vars v)
    {
      _csv.WriteLine("EVDANIA KOSIM 7.1 GANG PROG");
      _csv.WriteLine("\"VERSION\",\"7.1.7\",7,1,7");
      _csv.WriteLine("\"HEADER_ZEITRAUM\", \"Start\", \"Ende\", \"DeltaT_sek\"");
      _csv.Write("ZEITRAUM");
      _csv.Write(v.Begin.ToString(DATETIMEFORMAT));
      _csv.Write(v.Ende.ToString(DATETIMEFORMAT));
      // DELT is scaled by 60 to fill the DeltaT_sek column, so it is treated as minutes: DELT 5 is
      // written as 300.
      _csv.Write(v.DELT * 60);
      _csv.NextLine();
      _csv.WriteLine("\"HEADER_STOFFGROESSEN\",\"Anzahl\",\"SG_1\",\"SG_2\",\"SG_3\",\"SG_4\",\"SG_5\"");
      _csv.WriteLine("\"STOFFGROESSEN\", 7,\"BSB\",\"CSB\",\"P\",\"NH4-N\",\"Org-N\",\"NO3-N\",\"Nges\"");
      _csv.WriteLine("\"HEADER_ELEMENT\", \"ID\",\"IDExtern\",\"Bezeichnung\"");
      // KaId fills both the ID and the IDExtern column, and KaName is quoted as the label.
      _csv.WriteLine(string.Format("\"ELEMENT\", {0}, {1}, \"{2}\"", v.KaId, v.KaId, v.KaName));
      _csv.WriteLine("\"HEADER_KVALUE\", \"IDElement\",\"IDKStream\", \"IndexStream\", \"Bezeichnung\", \"Einheit\"");

      // Eight KVALUE rows follow, one per output column: element KaId, stream 0, index 1 for Q and
      // 2 to 8 for the loads in WriteStep order, each with its unit.
      _csv.Write("KVALUE");
      _csv.Write(v.KaId);
      _csv.Write(0);
      _csv.Write(1);
      _csv.Write("Ablauf KA Q");
      _csv.Write(EINHEITQ);
      _csv.NextLine();

      _csv.Write("KVALUE");
      _csv.Write(v.KaId);
      _csv.Write(0);
      _csv.Write(2);
      _csv.Write("Ablauf KA BSB");
      _csv.Write(EINHEITSG);
      _csv.NextLine();

      _csv.Write("KVALUE");
      _csv.Write(v.KaId);
      _csv.Write(0);
      _csv.Write(3);
      _csv.Write("Ablauf KA CSB");
      _csv.Write(EINHEITSG);
      _csv.NextLine();

      _csv.Write("KVALUE");
      _csv.Write(v.KaId);
      _csv.Write(0);
      _csv.Write(4);
      _csv.Write("Ablauf KA P");
      _csv.Write(EINHEITSG);
      _csv.NextLine();

      _csv.Write("KVALUE");
      _csv.Write(v.KaId);
      _csv.Write(0);
      _csv.Write(5);
      _csv.Write("Ablauf KA NH4-N");
      _csv.Write(EINHEITSG);
      _csv.NextLine();

      _csv.Write("KVALUE");
      _csv.Write(v.KaId);
      _csv.Write(0);
      _csv.Write(6);
      _csv.Write("Ablauf KA Org-N");
      _csv.Write(EINHEITSG);
      _csv.NextLine();

      _csv.Write("KVALUE");
      _csv.Write(v.KaId);
      _csv.Write(0);
      _csv.Write(7);
      _csv.Write("Ablauf KA NO3-N");
      _csv.Write(EINHEITSG);
      _csv.NextLine();

      _csv.Write("KVALUE");
      _csv.Write(v.KaId);
      _csv.Write(0);
      _csv.Write(8);
      _csv.Write("Ablauf KA Nges");
      _csv.Write(EINHEITSG);
      _csv.NextLine();

      // Column names are KaName plus a suffix, so they follow the plant name; their order must
      // stay in step with the values written in WriteStep.
      _csv.Write("HEADER_V");
      _csv.Write("Zeitpunkt");
      _csv.Write(v.KaName + "_Ablauf_Q");
      _csv.Write(v.KaName + "_Ablauf_BSB");
      _csv.Write(v.KaName + "_Ablauf_CSB");
      _csv.Write(v.KaName + "_Ablauf_P");
      _csv.Write(v.KaName + "_Ablauf_NH4-N");
      _csv.Write(v.KaName + "_Ablauf_ORG-N");
      _csv.Write(v.KaName + "_Ablauf_NO3-N");
      _csv.Write(v.KaName + "_Ablauf_Nges");
      _csv.NextLine();
    }

    public void Dispose()
    {
      // _csv is null when output was switched off, so this check lets Dispose run in either case.
      if (_csv != null)
        _csv.Close();
    }
  }
}
