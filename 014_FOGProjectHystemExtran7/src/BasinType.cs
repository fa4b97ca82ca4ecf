/*
 * Two basin kinds, Functional or Tabular, stored as short 0 and 1.
 */
namespace FOG.Project.HystemExtran7
{
    internal enum BasinType : short
    {
        Functional = 0,
        Tabular = 1
    }
}
