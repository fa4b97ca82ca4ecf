/*
 * Holds what a chart series needs to find its data: a table name in the viewer's DataSet, a
 * database manager, and either a free tag string or a curve type name, element name and element
 * type number.
 */
namespace Evdania.Viewer.Core
{
    internal class UcShowGraph_Tag
    {
        public UcShowGraph_Tag(string tableName, DatenbankManager datenbankManager, string stringTag)
        {
            TableName = tableName;
            this.DatenbankManager = datenbankManager;
            StringTag = stringTag;
        }

        /// <summary>
        /// Leaves StringTag null, so GetDataTable can find this series' data only through
        /// TableName.
        /// </summary>
        public UcShowGraph_Tag(string tableName, string ganglinienTypName, string elementName, int? elementTypNr, DatenbankManager datenbankManager)
        {
            TableName = tableName;
            this.DatenbankManager = datenbankManager;
            StringTag = null;
            GanglinienTypName = ganglinienTypName;
            ElementName = elementName;
            ElementTypNr = elementTypNr;
        }

        public DatenbankManager DatenbankManager
        {
            get;
            set;
        }

        public string TableName
        {
            get;
            set;
        }

        public string StringTag
        {
            get;
            set;
        }

        public string GanglinienTypName
        {
            get;
            set;
        }

        public string ElementName
        {
            get;
            set;
        }

        public int? ElementTypNr
        {
            get;
            set;
        }

    }
}
