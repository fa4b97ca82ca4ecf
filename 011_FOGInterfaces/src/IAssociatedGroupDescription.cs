namespace FOG.Interfaces
{
    /// <summary>
    /// Index-based access. GetField and GetAssociatedField share the range 0 to
    /// FieldAssociationsCount - 1.
    /// </summary>
    public interface IAssociatedGroupDescription
    {
        string GroupName { get; }

        int FieldAssociationsCount { get; }

        string GetField(int index);
        
        /// <summary>
        /// Gibt das zugeordnete Feld an einer Position zurück
        /// </summary>
        /// <param name="index">Index</param>
        /// <returns>Name des zugeordneten Feldes</returns>
        string GetAssociatedField(int index);

        fogGroupAssociationType AssociatedType { get; }
    }
}
