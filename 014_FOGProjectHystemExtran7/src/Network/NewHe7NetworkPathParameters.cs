/*
 * He7 network-path creation parameters: they turn on connection-point creation by default and
 * produce He7 manhole and pipe parameter objects.
 */
using HfaEnums = FOG.Project.HystemExtran7;

namespace FOG.Project.HystemExtran7.Network
{
    internal class NewHe7NetworkPathParameters : NewNetworkPathParameters
    {
        public NewHe7NetworkPathParameters()
            : base()
        {
            // For creating new structures in He7 we always should create
            // underlying manholes.
            CreateConnectionPoints = true;
        }

        protected override INewManholeParameters InstantiateManholeParameters()
        {
            // The inherited Type is cast straight to HeSewerType, so its numeric value must match
            // a member of that enum.
            return new NewHe7ManholeParameters()
                       {
                           ManholeSewerType = (HfaEnums::HeSewerType)Type,
                       };
        }

        protected override INewPipeParameters InstantiatePipeParameters()
        {
            // New pipes copy the path's CreateConnectionPoints flag, which is true unless a caller
            // changes it after construction.
            return new He7NewPipeParameters()
                       {
                           CreateConnectionPoints = CreateConnectionPoints
                       };
        }
    }
}
