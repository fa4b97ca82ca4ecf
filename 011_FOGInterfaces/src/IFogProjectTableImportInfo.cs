/*
 * Describes how one project element is imported: source table and filter, a string field map,
 * layer name and field, default values, and a factory for an index-based field mapping.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    public interface IFogProjectTableImportInfo
    {
        IFogElement FogElement { get; set;}

        ITable CorrespondingTable { get; set;}

        IQueryFilter CorrespondigTableFilter { get; set;}


        IDictionary<string,string> Map{get; set;}
        

        string LayerName { get; set;}

        string LayerFieldName { get; set;}

        IDictionary<string, object> DefaultValues { get; set; }


        IFogFieldMapping CreateIndicesMapping();
    }
}
