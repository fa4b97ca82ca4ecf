/*
 * Edits a layer's definition query by named query parts and by individual OIDs in its filter.
 */
namespace FOG.Interfaces
{
    public interface IFogLayerDefinition
    {
        void SetOrAddQuery(string name, string query);
        void RemoveQueryIfAny(string name);
        void AddOidForFilterIfRequired(int oid);
        void RemoveOidFromFilter(int oid);
    }
}
