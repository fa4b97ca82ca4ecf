/*
 * Reads a MapInfo TAB file and builds one DBaseField for each column definition, exposing them
 * through an array and an indexer. The seventh line must hold the column count as its second
 * token, and the column lines must follow it directly.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;


namespace FOG.Project.HystemExtran7.ExportImport.MapInfoAllazo
{
    public class DBaseTableStructure
    {
        #region Variablen

        private readonly string m_tabfilepath;
        public int Length { get; private set; }
        public DBaseField[] DBaseFields { get; private set; }


        #endregion Variablen

        #region Konstruktor

        /// <summary>
        /// Base-Constructor
        /// </summary>
        public DBaseTableStructure(string tabfilepath)
        {
            m_tabfilepath = tabfilepath;
            InitializeTableStructure();
        }

        #endregion Konstruktor

        #region Methoden

        private void InitializeTableStructure()
        {
            if (string.IsNullOrWhiteSpace(m_tabfilepath) || !File.Exists(m_tabfilepath))
            {
                throw new FileNotFoundException($@"Die Datei ""{m_tabfilepath}"" konnte nicht gefunden werden!");
            }
            try
            {
                var lines = File.ReadAllLines(m_tabfilepath, Encoding.Default);
                // Example: a seventh line "Fields 3" gives a count of 3, so the lines at indices 7
                // to 9 are parsed as fields.
                var fieldCountString = lines[6].TrimStart(' ').Split(' ')[1];
                var fieldCount = Convert.ToInt32(fieldCountString);
                DBaseFields = new DBaseField[fieldCount];
                Length = fieldCount;
                for (int i = 0; i < fieldCount; i++)
                {
                    DBaseFields[i] = new DBaseField(lines[i + 7]);
                }
            }
            catch
            {
                // The error is only shown in a message box and the constructor still returns; if
                // the failure happens mid-loop, Length already holds the full count while later
                // array slots stay null.
                MessageBox.Show("TAB Datei konnte nicht gelesen werden");
            }
        }
        /// <summary>
        /// Only the upper bound is checked here; a negative index reaches the array access, which
        /// throws its own IndexOutOfRangeException.
        /// </summary>
        public DBaseField this[int index] => index < Length ? DBaseFields[index] : throw new IndexOutOfRangeException("Der Feldindex hat die DBase IV Spaltengröße überschritten");

        #endregion Methoden
    }
}
