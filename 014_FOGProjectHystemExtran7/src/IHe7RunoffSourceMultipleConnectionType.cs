/*
 * Runoff source connection view: sanitary and storm connection ids with lock flags, sewer type,
 * and combined-pipe, multiple and invalid-multiple connection flags.
 */
namespace FOG.Project.HystemExtran7
{
  internal interface IHe7RunoffSourceMultipleConnectionType
  {
    string RunoffSourceId { get; set; }
    string SanitaryConnectionId { get; }
    string StormConnectionId { get; }
    bool IsSanitaryLocked { get; }
    bool IsStormLocked { get; }
    HeSewerType SewerType { get; }
    bool IsCombinedPipeConnection { get; }
    bool HasMultipleConnections { get; }
    bool HasInvalidMultipleConnections { get; }
  }
}
