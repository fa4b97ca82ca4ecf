/*
 * Adds an He7 sewer type to the manhole creation parameters, which defaults to Combined when a new
 * instance is constructed.
 */
using HfaEnums = FOG.Project.HystemExtran7;

namespace FOG.Project.HystemExtran7.Network
{
    internal class NewHe7ManholeParameters : NewManholeParameters,
        INewHe7ManholeParameters
    {
        public NewHe7ManholeParameters() : base()
        {
            ManholeSewerType = HfaEnums.HeSewerType.Combined;
        }

        public HfaEnums.HeSewerType ManholeSewerType { get; set; }
    }
}
