/*
 * Editing session over a connection row collection, with separate Load and SaveChanges steps.
 */
namespace FOG.Interfaces
{
    public interface IFogConnectionRowEditingSession
    {
        IFogConnectionTableRowCollection Connections { get; }

        void Load();
        void SaveChanges();
    }
}
