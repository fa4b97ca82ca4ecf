/*
 * Recomputes the shapes of every virtual area, including those with a real location, inside one
 * workspace edit operation that is committed under the given name, while a wait cursor is shown.
 * Any failure aborts the edit and rethrows.
 */
using System;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.Objects.VirtualArea
{
	public class He7VirtualAreaGeometryUpdateWorkflow
	{
		/// <summary>
		/// Updates the geometry of all virtual areas within one edit operation
		/// </summary>
		/// <param name="structure"></param>
		/// <param name="operationName"></param>
		public void UpdateGeometryForAllWithinEditOperation(IFogStructure structure, string operationName)
		{
			FogWorkspaceEditingOperation editingOperation = null;

			try
			{
				editingOperation = FogWorkspaceEditingOperation.Create(structure.Workspace);
				editingOperation.StartEditing();
				
				using (new WaitCursorHelper().Start(false))
				{
					var geoUpdater = new He7VirtualAreaGeometryUpdater(structure);
					geoUpdater.UpdateGeometryForVirtualAreaIds(null, true);
				}

				editingOperation.StopEditing(operationName);
			}
			catch (Exception)
			{
				// The null check covers a failure in Create itself, before any edit exists to
				// abort.
				if (editingOperation != null) editingOperation.AbortEditing();
				throw;
			}
		}
	}
}
