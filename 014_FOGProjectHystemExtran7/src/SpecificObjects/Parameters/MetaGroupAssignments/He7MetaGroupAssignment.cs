/*
 * Wraps a stored row or a row buffer as one membership record linking a group (GroupId) to the
 * meta group that contains it (MetaGroupId). Both properties read their own row field and write
 * through a FieldChangeContext that names the changed field.
 */
using System.Diagnostics;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.MetaGroupAssignments
{
	/// <summary>
	/// Членство группы.
	/// </summary>
	internal sealed class He7MetaGroupAssignment : He7ParameterBuffer, IHe7MetaGroupAssigment
	{
		/// <inheritdoc cref="He7ParameterBuffer(IFogRow)" />
		public He7MetaGroupAssignment(IFogRow row)
			: base(row)
		{
		}

		/// <inheritdoc cref="He7ParameterBuffer(IRowBuffer, IFogElement)" />
		public He7MetaGroupAssignment(IRowBuffer esriRow, IFogElement element)
			: base(esriRow, element)
		{
		}

		/// <inheritdoc />
		public string MetaGroupId
		{
			[DebuggerStepThrough]
			get => Row.GetRowValue<string>("MetaGroupId");
			[DebuggerStepThrough]
			set => SetRowValue(new FieldChangeContext<string>("MetaGroupId", value) { FieldName = "MetaGroupId" });
		}

		/// <inheritdoc />
		public string GroupId
		{
			[DebuggerStepThrough]
			get => Row.GetRowValue<string>("GroupId");
			[DebuggerStepThrough]
			set => SetRowValue(new FieldChangeContext<string>("GroupId", value) { FieldName = "GroupId" });
		}
	}
}
