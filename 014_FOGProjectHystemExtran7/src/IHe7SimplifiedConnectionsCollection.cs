namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Erstellt eine Liste vereinfachter Anschlussobjekte.
    /// </summary>
    internal interface IHe7SimplifiedConnectionsCollection
    {
        /// <summary>
        /// Adds a connection that can later be found by its id.
        /// </summary>
        void Add(IHe7SimplifiedConnectionForAssignment inlet);

        IHe7SimplifiedConnectionForAssignment GetConnectionPointById(string inletId);
    }
}
