/*
 * An internal contract for giving a row a new object ID.
 */
namespace FOG.Project
{
    internal interface IFogRowIdenifiersUpdater
    {
        void SetNewOid(int oid);
    }
}
