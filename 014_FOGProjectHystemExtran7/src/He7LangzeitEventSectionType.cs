/*
 * Three Langzeit event section kinds, as short codes 0 to 2.
 */
namespace FOG.Project.HystemExtran7
{
    internal enum He7LangzeitEventSectionType : short
    {
        OverflowFrequency = 0,
        LimitMethod = 1,
        KostraStatistics = 2
    }
}
