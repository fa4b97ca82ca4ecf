/*
 * Declares a report curve buffer that names one item, flags whether it is a node and stores a
 * parameter set id.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7ReportCurve : IFogParameterBuffer
    {
        bool IsNode { get; set; }

        string ItemName { get; set; }

        string ParameterSetId { get; set; }
      }
}
