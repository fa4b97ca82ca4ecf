/*
 * Declares a report diagram buffer with the same members as the report curve: node flag, item name
 * and parameter set id.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7ReportDiagram : IFogParameterBuffer
    {
        bool IsNode { get; set; }

        string ItemName { get; set; }

        string ParameterSetId { get; set; }
      }
}
