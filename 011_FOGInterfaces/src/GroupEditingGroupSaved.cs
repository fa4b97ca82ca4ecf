/*
 * Same shape as GroupEditingGroupSaving; only the delegate type tells handlers of the two apart.
 */
namespace FOG.Interfaces {
	public delegate void GroupEditingGroupSaved(IFogElementGroupEditing groupDescription);
}
