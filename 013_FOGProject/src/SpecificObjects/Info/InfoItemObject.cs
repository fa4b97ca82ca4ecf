/*
 * Holds one object ID. The ID is set in the constructor and is read-only outside the class.
 */
namespace FOG.Project.SpecificObjects.Info
{
    public class InfoItemObject
    {
        #region Constructor

        public InfoItemObject(int oid)
        {
            OID = oid;
        }

        #endregion

        #region Properties

        public int OID { get; private set; }

        #endregion
    }
}
