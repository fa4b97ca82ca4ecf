/*
 * Checks how He7RunoffAreaAssignment splits one partial link between an area and a connection
 * point into a sanitary side and a storm side. Each test fills a PartialAssignment by hand, passes
 * it to the constructor, and then reads the inlet id and the lock flag of each side. The
 * connection point type decides which sides take the inlet and the lock.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment.Assign;
using Xunit;

namespace FOG.Tests.Catchment
{
    public class RunoffAreaAssignmentTests
    {
        /// <summary>
        /// An area's link to one connection point, as the Thiessen assigners hand it over.
        /// </summary>
        private class PartialAssignment : IHe7PartialAreaAssignment
        {
            public string AreaId { get; set; }
            public bool Locked { get; set; }
            public string InletId { get; set; }
            public HeSewerType ConnectionPointType { get; set; }
            public IFogRunoffAreaAssignment ChangeAreaId(string newAreaId) => new PartialAssignment { AreaId = newAreaId, Locked = Locked, InletId = InletId, ConnectionPointType = ConnectionPointType };
            public void Assign(IFogClone originalObject) { }
            public IFogClone Clone() => (IFogClone)ChangeAreaId(AreaId);
        }

        [Fact]
        public void A_locked_link_to_a_combined_connection_point_fills_and_locks_both_sides()
        {
            var partial = new PartialAssignment { AreaId = "A1", InletId = "S1", Locked = true, ConnectionPointType = HeSewerType.Combined };

            var assignment = new He7RunoffAreaAssignment(partial);

            Assert.Equal("S1", assignment.SanitaryInletId);
            Assert.Equal("S1", assignment.StormInletId);
            Assert.True(assignment.IsSanitaryLocked);
            Assert.True(assignment.IsStormLocked);
        }

        [Fact]
        public void A_link_to_a_storm_connection_point_leaves_the_sanitary_side_free()
        {
            // Storm type: only the storm side takes "R1" and the lock. The sanitary side stays
            // null and unlocked, so the lock is not spread to a side that got no inlet.
            var partial = new PartialAssignment { AreaId = "A1", InletId = "R1", Locked = true, ConnectionPointType = HeSewerType.Storm };

            var assignment = new He7RunoffAreaAssignment(partial);

            Assert.Equal("R1", assignment.StormInletId);
            Assert.True(assignment.IsStormLocked);
            Assert.Null(assignment.SanitaryInletId);
            Assert.False(assignment.IsSanitaryLocked);
        }
    }
}
