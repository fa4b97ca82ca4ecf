namespace FOG.Interfaces
{
    /// <summary>
    /// IFogRowOidEditing interface
    /// </summary>
    public interface IFogRowOidEditing
    {
        /// <summary>
        /// AssignOid
        /// </summary>
        /// <param name="oid"></param>
        void AssignOid(int oid);
    }
}
