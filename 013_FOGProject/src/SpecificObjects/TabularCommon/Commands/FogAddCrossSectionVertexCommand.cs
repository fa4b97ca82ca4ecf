using FOG.Common.Properties;
using FOG.Interfaces;
using System;

namespace FOG.Project.SpecificObjects.TabularCommon.Commands
{
	/// <summary>
	/// Appends one cross section vertex; undo removes the last vertex again.
	/// </summary>
	public sealed class FogAddCrossSectionVertexCommand : FogSpecialItemTableManupulationCommand, IDoCommand
	{
		private readonly IFogCrossSectionTablePoint m_point;

		public FogAddCrossSectionVertexCommand(
			IFogCrossSectionTablePoint point,
			IFogTableBasedSpecialItem tableBasedItem)
			: base(tableBasedItem)
		{
			m_point = point;
		}

		public IDoCommand Do()
		{
			var vals = TableValues;
			if (vals != null && m_point != null)
			{
				vals.AddValue(m_point);
				return new FogRemoveLastCrossSectionVertexPointCommand(m_tableBasedItem);
			}
			return null;
		}

		public string CommandName
		{
			get
			{
				if (m_commandName == null)
				{
					m_commandName = String.Format(
						Resources.COMMAND_ADD_VERTEX_TEMPLATE_XY, m_point.X, m_point.Y);
				}
				return m_commandName;
			}
		}
	}
}
