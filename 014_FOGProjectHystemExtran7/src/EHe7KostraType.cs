/*
 * Four Kostra variants stored as short codes 0 to 3.
 */
namespace FOG.Project.HystemExtran7
{
    internal enum EHe7KostraType : short
    {
        Kos2000 = 0,
        Kos2010 = 1,
        Kos2010R = 2,
        Kos2020 = 3
    }
}
