using System;
using System.Data;
using System.Linq;
using System.Xml;
using Evdania.Basestructures;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Rules shared by the viewer's menus and diagrams.
    /// </summary>
    public static class HelperClass
    {
        /// <summary>
        /// A diagram fits an element when its Elementtyp attribute (numbers separated by commas;
        /// none for all types) lists the element's type, and its Programm attribute, if any, names
        /// the program of the shown database.
        /// </summary>
        public static bool CheckDiagramPassend(XmlNode diagramm, int elementtypNummer, ViewModus modus)
        {
            XmlAttribute typen = diagramm.Attributes?["Elementtyp"];
            if (typen != null && !string.IsNullOrEmpty(typen.Value))
            {
                bool passt = typen.Value.Split(',').Select(t => t.Trim()).Any(t => t == "-1" || t == elementtypNummer.ToString());
                if (!passt)
                    return false;
            }
            XmlAttribute programm = diagramm.Attributes?["Programm"];
            if (programm != null && modus != null && !string.Equals(programm.Value, modus.Programmname, StringComparison.OrdinalIgnoreCase))
                return false;
            return true;
        }

        /// <summary>
        /// Adds the volume between two rows of a flow curve (value in column 0, time in column 1)
        /// to the sum: flow times the time between the rows, in seconds when the flow is per
        /// second, else in minutes. With trapez the mean of both flows is used, otherwise the
        /// flow of the earlier row.
        /// </summary>
        public static double KumuliereZeitschrittwerte(bool istSekunde, double summe, DataRow vorherigeZeile, double vorherigerWert, DataRow zeile, bool trapez)
        {
            TimeSpan schritt = EvdaniaDateTimeConverter.ToDateTime(zeile[1]) - EvdaniaDateTimeConverter.ToDateTime(vorherigeZeile[1]);
            double dauer = istSekunde ? schritt.TotalSeconds : schritt.TotalMinutes;
            double wert = trapez ? (vorherigerWert + Convert.ToDouble(zeile[0])) / 2.0 : vorherigerWert;
            return summe + wert * dauer;
        }
    }

    /// <summary>
    /// Facts about the running installation.
    /// </summary>
    public static class HelperClassBase
    {
        /// <summary>
        /// True in an in-house build, which offers the chart designer; set by the environment
        /// variable EVDANIA_HE7INTERN=1.
        /// </summary>
        public static bool HE7intern()
        {
            return Environment.GetEnvironmentVariable("EVDANIA_HE7INTERN") == "1";
        }
    }
}
