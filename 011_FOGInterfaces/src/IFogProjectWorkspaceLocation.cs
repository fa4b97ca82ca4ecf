namespace FOG.Interfaces
{
    public interface IFogProjectWorkspaceLocation
    {
        // Pfad des Projekt-Modells
        string ModelName { get;}
    }
}
