/*
 * Project-bound data layer set that adds workspace, structure, typed fields, class type, prefix
 * and layer name. It also adds selection state, refresh overloads, an object group, site-layer
 * access and its layer definition.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    public interface  IFogElement : IFogDataLayerSet
    {
        IFogProject Project { get; }

        IWorkspace Workspace { get; }


        IFogStructure Structure { get; }


        /// <summary>
        /// This redeclares Fields with type IFogFields, which hides the IDbSetFields Fields
        /// inherited from IFogDataLayerSet.
        /// </summary>
        IFogFields Fields { get; }

        ObjectClassType ClassType { get; }

        string Prefix { get; }
        /// <summary>
        /// Name of the element's layer in the map.
        /// </summary>
        string LayerName { get; }
        bool IsAllowGroupEditing { get;}

        bool IsExistSelection { get; }
        int SelectedFeatureCount { get; }

        void Refresh();
        void Refresh( bool withSelection );
        void Refresh(esriViewDrawPhase type);

        IFogObjectGroup FogObjectGroup { get; }


        bool IsSiteLayer { get; }
        IFogSiteLayer SiteLayer { get; }

        /// <summary>
        /// The definition of this data set.
        /// </summary>
        IFogLayerDefinition LayerDefinition { get; }

        /// <summary>
        /// This struct-typed read returns T itself, unlike the inherited getter that returns T?.
        /// </summary>
        T GetRowValueOrDefault<T>(IRowBuffer rowBuffer, string internalFieldName)
            where T : struct;
    }
}
