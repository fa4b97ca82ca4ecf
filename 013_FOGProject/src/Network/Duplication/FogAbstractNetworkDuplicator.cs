/*
 * Holds the shared Structure and a Validate step that derived duplicators run on a path selection
 * before editing. Validate rejects manholes or pipes that lack a feature row, an ID, a shape, or
 * (for pipes) either end manhole ID. It throws InvalidOperationException at the first rule that
 * fails.
 */
using System;
using System.Linq;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Network.Duplication
{
	/// <summary>
	/// Base class for building duplicators - holds general checks, etc.
	/// </summary>
	public abstract class FogAbstractNetworkDuplicator
	{
		/// <summary>
		/// Structure which holds all needed layers/etc.
		/// </summary>
		public IFogStructure Structure { get; set; } 

		/// <summary>
		/// Every manhole rule is checked before any pipe rule, and an empty Manholes or Pipes list
		/// passes every check.
		/// </summary>
		protected void Validate(IFogNetworkPath pathSelection)
		{
			// Quicker tests first - later go into performance problems if the data is geospatial
			if (pathSelection.Manholes.Any(manhole => !(manhole is IFogRowAssociated) || ((IFogRowAssociated) manhole).Row == null))
			{
				throw new InvalidOperationException("At least one manhole in selection is not associted with feature data");
			}

			// This check relies on the association check above, because its lambda casts each
			// manhole to IFogRowAssociated without testing; if the checks were reordered, an
			// unassociated item would raise InvalidCastException instead of this message.
			if (pathSelection.Manholes.Any(manhole => ((IFogRowAssociated)manhole).Row["ManholeID"] == null))
			{
				throw new InvalidOperationException(Resources.AT_LEAST_ONE_MANHOLE_IN_SELECTION_HAS_NO_ID);
			}

			if (pathSelection.Manholes.Any(manhole => ((IFogRowAssociated)manhole).Row.Shape == null))
			{
				throw new InvalidOperationException(Resources.AT_LEAST_ONE_MANHOLE_IN_SELECTION_HAS_NO_SHAPE);
			}

			if (pathSelection.Pipes.Any(pipe => !(pipe is IFogRowAssociated) || ((IFogRowAssociated)pipe).Row == null))
			{
				throw new InvalidOperationException("At least one pipe in selection is not associtaed with feature data");
			}

			if (pathSelection.Pipes.Any(pipe => ((IFogRowAssociated)pipe).Row["PipeID"] == null))
			{
				throw new InvalidOperationException(Resources.AT_LEAST_ONE_PIPE_IN_SELECTION_HAS_NO_ID);
			}

			// A pipe fails when either its FromManholeID or its ToManholeID is null, not only when
			// both are.
			if (pathSelection.Pipes.Any(pipe => ((IFogRowAssociated)pipe).Row["FromManholeID"] == null || ((IFogRowAssociated)pipe).Row["ToManholeID"] == null))
			{
				throw new InvalidOperationException("At least one pipe in selection has no from/to manhole ID");
			}

			if (pathSelection.Pipes.Any(pipe => ((IFogRowAssociated)pipe).Row.Shape == null))
			{
				throw new InvalidOperationException(Resources.AT_LEAST_ONE_PIPE_IN_SELECTION_HAS_NO_SHAPE);
			}
		}
	}
}
