/*
 * Same signature as GroupEditingGroupSaved, so the delegate type alone separates this hook from
 * that one.
 */
namespace FOG.Interfaces {
	public delegate void GroupEditingGroupSaving(IFogElementGroupEditing groupDescription);
}
