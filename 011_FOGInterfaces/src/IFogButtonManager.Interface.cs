namespace FOG.Interfaces
{
	/// <summary>
	/// Registry of the add-in's buttons, tools and hosted controls, keeping their checked and
	/// enabled states in step with the current project.
	/// </summary>
	public interface IFogButtonManager
	{
		/// <summary>
		/// Adds a button to a named group whose members act as radio buttons.
		/// </summary>
		void AddButton(string groupName, string buttonProgId);

		/// <summary>
		/// You can register any control here. If the control implements IFOGControlled,
		/// the system may invoke it before the project context change (change workspaces, etc.).s
		/// </summary>
		void AddControl(IFogControlled control);

		/// <summary>
		/// You can register any tool control here. If the tool control implements IFOGControlled,
		/// the system may invoke it before the project context change (change workspaces, etc.).
		/// </summary>
		void AddToolControl(IFogToolControl control);

		/// <summary>
		/// register "enabled state" button .
		/// if your button supports IFOGButton interfaces, your enabled state is linked to "map project status"
		/// </summary>
		void AddButtonForEnabledStateControl(IFOGButton button);

		/// <summary>
		/// Registers a map tool so its button state can be managed.
		/// </summary>
		void AddTool(IFOGTool tool);

		/// <summary>
		/// Checks one button in a group and unchecks the rest.
		/// </summary>
		void SetRadioButtonChecked(string groupName, string progId);

		void SetButtonCheckedState(string progId, bool checkedState);

		/// <summary>
		/// Tool buttons are checked and unchecked separately from ordinary buttons.
		/// </summary>
		void CheckToolButton(string progId);

		void UncheckToolButtons();

		void SetToolButtonEnableState(string progId, bool enabled);

		void SetButtonEnableState(string progId, bool enabled);

		/// <summary>
		/// Recomputes the enabled state of all registered buttons.
		/// </summary>
		void SynchronizeButtonsEnableState();

		/// <summary>
		/// Tells registered controls that the current project changed.
		/// </summary>
		void NotifyThatCurrentProjectChanged();

		/// <summary>
		/// Hosted .NET controls are registered by ProgID; unregister with the same pair.
		/// </summary>
		void RegisterNETControl(string progID, IFOGHostControl ctrl);

		void UnregisterNETControl(string progID, IFOGHostControl ctrl);
	}
}
