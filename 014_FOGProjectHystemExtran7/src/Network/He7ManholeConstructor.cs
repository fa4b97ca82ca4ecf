/*
 * Builds manholes through the shared network constructor, swapping in this model's buffer
 * initializer and giving each new manhole a combined sewer type by default.
 */
using FOG.Interfaces;
using FOG.Project.Network.Construction;

namespace FOG.Project.HystemExtran7.Network
{
    internal class He7ManholeConstructor : FogManholeConstructor
    {
        public He7ManholeConstructor(IBelnoTra extension) : base(extension)
        {
            ManholeBufferInitializer = new He7NewManholeBufferInitializer();
        }

        protected override INewManholeParameters CreateNewManholeParameters()
        {
            return new NewHe7ManholeParameters
            {
                ManholeSewerType = HeSewerType.Combined
            };
        }
    }
}
