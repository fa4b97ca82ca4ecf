using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.Network.Statistics
{
	/// <summary>
	/// One group of the network statistics. Derived items collect their own data; the title names
	/// the group in the options list and ResultName keys the collected data.
	/// </summary>
	public abstract class NetworkStatisticsItem : INetworkStatisticsItem
	{
		protected NetworkStatisticsItem(string title)
		{
			Title = title;
			Result = 0;
			NeedRecalculate = false;
			Message = null;
		}

		public string Title { get; private set; }

		/// <summary>
		/// Key of the collected data; derived items set it in their constructor.
		/// </summary>
		public string ResultName { get; protected set; }

		public int Result { get; set; }

		public bool NeedRecalculate { get; set; }

		public string Message { get; set; }

		/// <summary>
		/// True only while CollectStatisticsDataForSelection runs, so the same collecting code
		/// serves the whole layers and the selection.
		/// </summary>
		protected bool CalculateForSelectionOnly { get; private set; }

		public abstract IDictionary<string, object> CollectStatisticsData(IFogStructure structure);

		public IDictionary<string, object> CollectStatisticsDataForSelection(IFogStructure structure)
		{
			CalculateForSelectionOnly = true;
			try
			{
				return CollectStatisticsData(structure);
			}
			finally
			{
				CalculateForSelectionOnly = false;
			}
		}
	}
}
