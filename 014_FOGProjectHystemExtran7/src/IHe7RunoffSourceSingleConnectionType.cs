/*
 * Describes a runoff source's single connection. Only RunoffSourceId is settable; the connection
 * id, lock state, sewer type and multiple-connection flag are read-only.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7RunoffSourceSingleConnectionType
    {
        string RunoffSourceId { get; set; }
        
        string ConnectionId { get; }
        
        bool IsLocked { get; }
        
        HeSewerType SewerType { get; }

        bool HasMoreThanOneConnection { get; }
    }
}
