/*
 * Pairs a pipe id and angle with the owning manhole. Equality and hashing use only the id and
 * angle, so entries from different manholes with the same pair compare equal.
 */
#region Usings


using FOG.Interfaces;

#endregion

namespace FOG.GraphControls.ConstructPrimitive
{
    internal class PipeInManholeObject: IPipeInManholeObject
	{
		public PipeInManholeObject(string pipeId, IManholeObject parentManhole, double angle)
		{
			ParentManhole = parentManhole;
			PipeId = pipeId;
			PipeAngle = angle;
		}
		public IManholeObject ParentManhole { get; private set; }
		public string PipeId { get; private set; }
		public double PipeAngle { get; private set; }

		public override bool Equals(object obj)
		{
			if (!(obj is PipeInManholeObject))
				return false;

			PipeInManholeObject o = (PipeInManholeObject) obj;
			// Angles compare exactly, so values that differ only by rounding are unequal.
			return (PipeId == o.PipeId) && (PipeAngle == o.PipeAngle);
		}

		public override int GetHashCode()
		{
			return PipeId.GetHashCode() ^ PipeAngle.GetHashCode();
		}
	}
}
