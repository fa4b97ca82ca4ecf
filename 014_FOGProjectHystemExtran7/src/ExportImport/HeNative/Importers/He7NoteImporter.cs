/*
 * Imports notes into the "Info" table. Each note gets its name, a point built from its X and Y
 * coordinates, a category converted from its type, a completion flag and two dated comments. When
 * the note refers to another element, GetFogElementType translates the source type into a target
 * table name. For the two area types it uses Exists to probe candidate tables and find one that
 * holds a row with that ID. The element type and element ID are written only when that translation
 * yields a value.
 */
using System.Windows.Forms;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;

using Evdania.Extran.Data.DataObjects;
using FOG.Common.ArcGisSystem;
using FOG.Common;
using Evdania.Extran.Data.ExtranIO;
using ESRI.ArcGIS.ConversionTools;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geoprocessing;
using log4net;
using Evdania.Extran.Data.Net;
namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    /// <summary>
    /// Import notes into HD7
    /// </summary>
    internal class He7NoteImporter
        :
        He7SingleElementCenteredSectionImporter<NotizDO>
    {
        /// <summary>
        /// Binds the importer to the "Info" table.
        /// </summary>
        public He7NoteImporter(IFogStructure structure)
            : base(structure)
        {
            ElementToImportInto = Structure["Info"];
        }

        #region Overrides of He7SingleElementCenteredSectionImporter<NotizDO>
        protected override void Assign(NotizDO entity, IRowBuffer row)
        {
            // Set the name
            ElementToImportInto.SetRowValue(
                row,
                "Name",
                entity.Name
                );

            // AssignToPoint places the note at its X and Y coordinates in the row.
            AssignToPoint(row, entity.XKoordinate, entity.YKoordinate);

            // A null result means the note has no type or no element name. In that case
            // ElementType and ElementID are both left unset rather than written as empty.
            string fogElementType = GetFogElementType(entity.Elementtyp, entity.Element);
            if(fogElementType != null)
            {
                ElementToImportInto.SetRowValue
                    (
                        row,
                        "ElementType",
                        fogElementType
                    );

                ElementToImportInto.SetRowValue
                    (
                        row,
                        "ElementID",
                        entity.Element
                    );
            }

            // The category is not stored raw: the type goes through He7NativeDomainsConverter to
            // get the target domain value.
            ElementToImportInto.SetRowValue
                (
                    row,
                    "Category",
                    He7NativeDomainsConverter.GetHeInfoInfoItemCategory(entity.Typ)
                );
            ElementToImportInto.SetRowValue
                (
                    row,
                    "Completed",
                    entity.Erledigt
                );
            // Both comment dates pass through ConvertHeDateTimeToNullableDateTime before storage,
            // while the editor and text values are copied as they are.
            ElementToImportInto.SetRowValue
                (
                    row,
                    "Datum1",
                    ConvertHeDateTimeToNullableDateTime(entity.DatumKommentar1)
                );
            ElementToImportInto.SetRowValue
                (
                    row,
                    "Bearbeiter1",
                    entity.BearbeiterKommentar1
                );
            ElementToImportInto.SetRowValue
                (
                    row,
                    "Text1",
                    entity.TextKommentar1
                );
            ElementToImportInto.SetRowValue
                (
                    row,
                    "Datum2",
                    ConvertHeDateTimeToNullableDateTime(entity.DatumKommentar2)
                );
            ElementToImportInto.SetRowValue
                (
                    row,
                    "Bearbeiter2",
                    entity.BearbeiterKommentar2
                );
            ElementToImportInto.SetRowValue
                (
                    row,
                    "Text2",
                    entity.TextKommentar2
                );
        }

        /// <summary>
        /// Maps a source type name to a target table name. Fixed types map directly; for example,
        /// RohrDO and PumpeDO both become Pipe. GipsEinzugsflaecheDO and FlaecheDO are checked
        /// against candidate tables in order, and the first table holding elementName wins. If no
        /// table matches, or the type is not listed, heType itself is returned.
        /// </summary>
        private string GetFogElementType(string heType, string elementName)
        {
            if(string.IsNullOrEmpty(heType) || string.IsNullOrEmpty(elementName))
            {
                return null;
            }

            switch(heType)
            {
                // These four node types all map to the Manhole table.
                case "SchachtDO":
                case "AuslassDO":
                case "SpeicherschachtDO":
                case "VersickerungselementDO":
                    return "Manhole";
                // Every link type listed here maps to the Pipe table.
                case "HReglerDO":
                case "QReglerDO":
                case "DrosselDO":
                case "RohrDO":
                case "WehrDO":
                case "PumpeDO":
                case "GrundSeitenauslassDO":
                case "SchieberDO":
                    return "Pipe";
                case "EinzeleinleiterDO":
                    return "PointSource";
                case "AussengebietDO":
                    return "ExternalAreas";
                case "RegenschreiberDO":
                    return "Raingauge";
                case "RegenwasserbehandlungDO":
                    return "StormwaterTreatment";
                case "NotizDO":
                    return "Info";
                case "BauwerkDO":
                    return "Bauwerk";
                // Catchment is checked before SanitaryCatchment, so an ID present in both resolves
                // to Catchment.
                case "GipsEinzugsflaecheDO":
                    if(Exists("Catchment", elementName))
                    {
                        return "Catchment";
                    }
                    else if(Exists("SanitaryCatchment", elementName))
                    {
                        return "SanitaryCatchment";
                    }

                    // Leaving the switch here returns the source type name GipsEinzugsflaecheDO
                    // itself.
                    break;
                // The area tables are probed in the order Building, Road, Green, Water,
                // VirtualArea, and the first one with a matching ID decides.
                case "FlaecheDO":
                    if(Exists("Building", elementName))
                    {
                        return "Building";
                    }
                    else if(Exists("Road", elementName))
                    {
                        return "Road";
                    }
                    else if(Exists("Green", elementName))
                    {
                        return "Green";
                    }
                    else if(Exists("Water", elementName))
                    {
                        return "Water";
                    }
                    else if(Exists("VirtualArea", elementName))
                    {
                        return "VirtualArea";
                    }

                    break;
            }

            return heType;
        }

        /// <summary>
        /// Returns true when the table registered under elementName has at least one row whose ID
        /// field equals id. An empty table name, or a key the structure does not resolve, gives
        /// false. Each call runs a row count query against the table.
        /// </summary>
        private bool Exists(string elementName, string id)
        {
            if(string.IsNullOrEmpty(elementName))
            {
                return false;
            }

            IFogElement element = Structure[elementName];

            if(element is null)
            {
                return false;
            }

            // The filter compares the element's ID field, looked up by name, with the given id.
            string queryString = FogQueryConstructor.FieldEquals(element, element.Fields.IDFieldName, id);
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, queryString);

            return element.ESRITable.RowCount(queryFilter) > 0;
        }
        #endregion
    }
}
