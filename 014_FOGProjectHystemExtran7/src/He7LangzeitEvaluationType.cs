/*
 * Simple or one of two Isybau editions, as short codes 0 to 2.
 */
namespace FOG.Project.HystemExtran7
{
    internal enum He7LangzeitEvaluationType : short
    {
        Simple = 0,
        Isybau2001 = 1,
        Isybau2006 = 2
    }
}
