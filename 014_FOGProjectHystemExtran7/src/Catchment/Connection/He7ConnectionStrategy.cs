/*
 * Removes connection data when runoff source objects or connection points are deleted, and works
 * at two levels: the drawn connection lines, handled by a new He7ConnectionLineBuilder on each
 * call, and the inlet references stored on areas, cleared through the catchment engine's resetter.
 * Deleted sources are looked up by their group's element and their IDs. Deleted connection points
 * are treated as objects of the "Pipe" element. Each public entry point returns at once on an
 * empty list.
 */
using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment.Connection;
using FOG.Project.HystemExtran7.ConnectionLines;

namespace FOG.Project.HystemExtran7.Catchment.Connection
{
    internal class He7ConnectionStrategy : FogSourceConnectionStrategy, IHe7ConnectionStrategy
    {
        private IHe7IncompatibleInletIdResetter IncompatibleInletIdResetter
        {
            get
            {
                // The cast requires the structure's catchment to be a He7CatchmentEngine; any
                // other engine makes this getter throw InvalidCastException.
                return ((He7CatchmentEngine)Structure.Catchment).IncompatibleInletIdResetter;
            }
        }

        public He7ConnectionStrategy(IFogStructure structure) : base(structure)
        {
            ConnectionRowDataset = new He7ConnectionVisualizationsDataset(Structure);
        }

        public override void OnSourcesDeleted(IFogGroupObjectNamesList deletedNames)
        {
            if (deletedNames == null || deletedNames.Count == 0) return;

            var connectionLinesWriter = new He7ConnectionLineBuilder(Structure);
            // The list's group name selects the element whose connection lines are removed; only
            // the IDs of the names are passed on.
            var element = Structure[deletedNames.ListGroup.GroupName];
            var deletedIds = deletedNames.Select(deletedName => deletedName.ID).ToArray();
            connectionLinesWriter.DeleteAllConnectionsForSourceObjects(element, deletedIds);
        }

        public override void DeleteConnectionPointConnectionsIfAny(IFogGroupObjectNamesList names)
        {
            if (!names.Any())
                return;

            // Inlet references on areas are reset before the lines to the pipes are removed; the
            // string overload below does the same two steps in the opposite order.
            DeleteConnectionPointConnectionsInSourcesIfAny(names);
            DeleteConnectionPointConnectionVisualizationIfAny(names);
        }
        public override void DeleteConnectionPointConnectionsIfAny(string[] names)
        {
            if (!names.Any())
                return;

            DeleteConnectionPointConnectionVisualizationIfAny(names);
            DeleteConnectionPointConnectionsInSourcesIfAny(names);
        }

        private void DeleteConnectionPointConnectionVisualizationIfAny(System.Collections.Generic.IEnumerable<IFOGObjectName> names)
        {
            var connectionLinesWriter = new He7ConnectionLineBuilder(Structure);
            var pipe = Structure["Pipe"];
            var ids = names.Select(n => n.ID).ToArray();
            connectionLinesWriter.DeleteAllConnectionsForTargetObjects(pipe, ids);
        }

        private void DeleteConnectionPointConnectionVisualizationIfAny(string[] names)
        {
            var connectionLinesWriter = new He7ConnectionLineBuilder(Structure);
            var pipe = Structure["Pipe"];
            connectionLinesWriter.DeleteAllConnectionsForTargetObjects(pipe, names);
        }

        private void DeleteConnectionPointConnectionsInSourcesIfAny(IFogGroupObjectNamesList names)
        {
            IncompatibleInletIdResetter.ResetInletIdsForAreas(names.Select(n => n.ID));
        }
        
        private void DeleteConnectionPointConnectionsInSourcesIfAny(string[] names)
        {
            IncompatibleInletIdResetter.ResetInletIdsForAreas(names);
        }
    }
}
