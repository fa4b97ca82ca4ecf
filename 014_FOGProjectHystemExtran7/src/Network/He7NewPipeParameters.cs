/*
 * Pipe creation parameters with a flag for building connection points, on by default; the pipe
 * network constructor reads this flag after creating pipes.
 */
using FOG.Project.Network;
using FOG.Project.Network.Construction;

namespace FOG.Project.HystemExtran7.Network
{
	internal class He7NewPipeParameters : NewPipeParameters, INewHe7PipeParameters
	{
		public He7NewPipeParameters()
		{
			CreateConnectionPoints = true;
		}

		#region INewHe7PipeParameters Members

		public bool CreateConnectionPoints { get; set; }

		#endregion
	}
}
