/*
 * Pipe subnetwork that flags an issue when none of its manholes is an outlet, checked by querying
 * the manhole table.
 */
using System.Collections.Generic;
using System.Linq;

using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Network;

namespace FOG.Project.HystemExtran7.Network
{
	internal class He7PipeSubnetwork : PipeSubnetwork
	{
		private IFogStructure Structure { get; }

		public He7PipeSubnetwork(IFogStructure structure)
		{
			Structure = structure;
		}

		public override void UpdateVisibilityState()
		{
			HasIssue = !ContainsOutlet();
		}

		/// <summary>
		/// Проверяет наличие в подсети выпуска.
		/// </summary>
		/// <returns>Возвращает <see langword="true"/> если в подсети содержится выпуск, иначе возвращает <see langword="false"/>.</returns>
		public bool ContainsOutlet()
		{
			// Pipe end IDs are gathered into a set so a manhole shared by two pipes is queried
			// once. A subnetwork with no pipes yields an empty list and therefore no outlet.
			var westManholeElement = Structure["Manhole"];
			string manholeOutleteFilter = FogQueryConstructor.FieldIsTrue(westManholeElement, "Outlet");

			ICollection<string> manholeIds = new HashSet<string>();
			foreach (var pipe in Pipes)
			{
				manholeIds.Add(pipe.FromManholeID);
				manholeIds.Add(pipe.ToManholeID);
			}
			return He7OutletCountHelper.GetNumberOfOutlets(Structure, manholeIds.ToArray(), manholeOutleteFilter) > 0;
		}
	}
}
