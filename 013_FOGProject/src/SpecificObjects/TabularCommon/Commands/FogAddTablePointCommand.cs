using FOG.Common.Properties;
using FOG.Interfaces;
using System;

namespace FOG.Project.SpecificObjects.TabularCommon.Commands
{
	/// <summary>
	/// Appends one table point; undo removes the last point again.
	/// </summary>
	public sealed class FogAddTablePointCommand : FogSpecialItemTableManupulationCommand, IDoCommand
	{
		private readonly IFogSpecialTablePoint m_point;

		public FogAddTablePointCommand(
			IFogSpecialTablePoint point,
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
				return new FogRemoveLastTablePointCommand(m_tableBasedItem);
			}
			return null;
		}

		public string CommandName
		{
			get
			{
				if (m_commandName == null)
				{
					var esriPoint = m_point.ToEsriPoint();
					m_commandName = String.Format(
						Resources.COMMAND_ADD_VERTEX_TEMPLATE_XY, esriPoint.X, esriPoint.Y);
				}
				return m_commandName;
			}
		}
	}
}
