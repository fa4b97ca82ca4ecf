namespace FOG.Interfaces {
	public enum FogButtonTypes {
		Simple,
		Radio,
		Toolbar,
		Form,
		SimpleAlwaysEnabled,

		// Other names the callers use for the same types; the rest are types of their own.
		Command = Simple,
		Button = Simple,
		Push = Simple,
		Normal = Simple,
		MxCommand = SimpleAlwaysEnabled,
		RadioButton = Radio,
		BTN_RADIO = Radio,
		DockedToolbar = Toolbar,
		ToolBar = Toolbar,
		// The commands that show and hide a docked toolbar.
		Tool = Toolbar,
		Menu = Toolbar,
		Popup = Toolbar,
		Toggle = Toolbar,
		CheckButton = Toolbar,
		KEEP_DOWN = Toolbar,
		DockableCommand = Toolbar,
		Dialog = Form,
		None = 5,
		Checkbox,
		FlatButton,
		ButtonFlat,
		DockableWindow,
		Appearance
	}
}
