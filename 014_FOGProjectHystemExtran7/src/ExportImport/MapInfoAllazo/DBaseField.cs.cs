/*
 * Parses one column-definition line of a MapInfo TAB file into a field name, type keyword, length,
 * decimal count and a matching .NET type. The constructor parses at once, so all properties are
 * set once an instance exists, and any parse failure leaves the constructor as an exception.
 */
using System;
using System.Linq;


namespace FOG.Project.HystemExtran7.ExportImport.MapInfoAllazo
{
    public class DBaseField
    {
        #region String-Const
        #endregion String-Const

        #region Variablen

        private readonly string m_tabLine;
        public string Name { get; private set; }
        public string Datatype { get; private set; }
        public int Length { get; private set; }
        public int Decimals { get; private set; }
        /// <summary>
        /// Chosen from Datatype by ParseDataType; object when the keyword is not recognised.
        /// </summary>
        public Type T { get; private set; }

        #endregion Variablen

        #region Konstruktor

        /// <summary>
        /// Base-Constructor
        /// </summary>
        public DBaseField(string tabLine)
        {
            m_tabLine = tabLine;
            InitializeDBaseField();
        }

        #endregion Konstruktur

        #region Methoden

        private void InitializeDBaseField()
        {
            // Null or blank lines are rejected before the try block, so they raise
            // ArgumentException directly instead of the wrapped exception.
            if (string.IsNullOrWhiteSpace(m_tabLine))
            {
                throw new ArgumentException("Die TabDatei Zeile darf nicht leer sein!");
            }
            // Any failure inside is rethrown as a generic Exception with the original as inner
            // exception, including a line with fewer than three space-separated tokens or
            // non-numeric sizes.
            try
            {
                //parsen der Tabzeile
                var spalten = m_tabLine.TrimStart(' ').Replace(", ", ",").Split(' ');
                //Standardwert setzen
                int length = 0;
                int decimals = 0;
                //benötigte Informationen herausfiltern, length & decimals
                if (spalten[2].Contains('('))
                {
                    // Example: "Betrag Decimal (10, 2) ;" becomes tokens Betrag, Decimal, (10,2)
                    // after the earlier Replace, so this strips to 10,2, giving Length 10 and
                    // Decimals 2; without parentheses both stay 0.
                    string lenDecs = spalten[2].Replace("(", "").Replace(")", "");
                    if (lenDecs.Contains(','))
                    {
                        var both = lenDecs.Split(',');
                        length = Convert.ToInt32(both[0]);
                        decimals = Convert.ToInt32(both[1]);
                    }
                    else { length = Convert.ToInt32(lenDecs); }
                }
                //setzen der Felder
                Name = spalten[0];
                Datatype = spalten[1];
                Length = length;
                Decimals = decimals;
                T = ParseDataType(Datatype);
            }
            catch (Exception e)
            {
                throw new Exception("Ein Fehler ist während des Parsens der TAB-Datei-Spalte aufgetreten", e);
            }
        }
        /// <summary>
        /// Matches the keyword exactly and case-sensitively, so Decimal becomes double and Smallint
        /// becomes short, while anything else, such as a lowercase char, falls through to object.
        /// </summary>
        private Type ParseDataType(string typeAsString)
        {
            switch (typeAsString)
            {
                case "Char":
                    return typeof(string);
                case "Decimal":
                    return typeof(double);
                case "Smallint":
                    return typeof(short);
                case "Date":
                    return typeof(DateTime);
                case "Integer":
                    return typeof(int);
                default:
                    return typeof(object);
            }
        }
        #endregion Methoden
    }
}
