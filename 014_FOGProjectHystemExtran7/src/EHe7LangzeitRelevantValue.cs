/*
 * Chooses Total or Net as the relevant value, stored as short 0 or 1.
 */
namespace FOG.Project.HystemExtran7
{
    internal enum EHe7LangzeitRelevantValue : short
    {
        Total = 0,
        Net = 1
    }
}
