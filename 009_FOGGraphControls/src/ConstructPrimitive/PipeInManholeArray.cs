/*
 * Holds the pipes attached to one manhole in insertion order, plus a dictionary keyed by pipe id
 * so ContainsPipeId is a key lookup rather than a scan. Add and Clear update the list and
 * dictionary together to keep them in step.
 */
#region Usings

using System.Collections;
using System.Collections.Generic;

using FOG.Interfaces;

#endregion

namespace FOG.GraphControls.ConstructPrimitive
{
	internal class PipeInManholeArray : IPipeInManholeArray
	{
		private readonly List<IPipeInManholeObject> m_pipes = new List<IPipeInManholeObject>();
		private readonly Dictionary<string, string> m_pipeIdsRegister = new Dictionary<string, string>();

		public PipeInManholeArray(IManholeObject parentManhole)
		{
			ParentManhole = parentManhole;
		}

		public IManholeObject ParentManhole { get; private set; }
		
		public int Count
		{
			get
			{
				return m_pipes.Count;
			}
		}

	    public IPipeInManholeObject this[int index]
		{
			get
			{
				return m_pipes[index];
			}
		}
		
		public void Add(IPipeInManholeObject pipeInManhole)
		{
		    m_pipes.Add(pipeInManhole);
			// A repeated pipe id adds a second list entry but overwrites the same dictionary key,
			// so Count can exceed the number of distinct ids.
			m_pipeIdsRegister[pipeInManhole.PipeId] = pipeInManhole.PipeId;
		}

	    public void Add(string pipeId, double angle)
		{
			m_pipes.Add(new PipeInManholeObject(pipeId, ParentManhole, angle));
			m_pipeIdsRegister[pipeId] = pipeId;
		}

		/// <summary>
		/// Each entry is rebuilt from its id and angle and bound to this array's ParentManhole.
		/// Existing entries are kept, not cleared first.
		/// </summary>
		public void CopyFrom(IPipeInManholeArray otherArray)
		{
			foreach (var item in otherArray)
			{
				Add(item.PipeId, item.PipeAngle);
			}
		}

		public void Clear()
		{
			m_pipes.Clear();
			m_pipeIdsRegister.Clear();
		}

		public bool ContainsPipeId(string pipeId)
		{
			return m_pipeIdsRegister.ContainsKey(pipeId);
		}


		public IEnumerator<IPipeInManholeObject> GetEnumerator()
		{
		    return m_pipes.GetEnumerator();
		}

	    IEnumerator IEnumerable.GetEnumerator()
		{
			return m_pipes.GetEnumerator();
		}
	}
}
