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
		MxCommand = Simple,
		RadioButton = Radio,
		BTN_RADIO = Radio,
		DockedToolbar = Toolbar,
		ToolBar = Toolbar,
		Dialog = Form,
		None = 5,
		Tool,
		Menu,
		Popup,
		Toggle,
		Checkbox,
		CheckButton,
		FlatButton,
		ButtonFlat,
		KEEP_DOWN,
		DockableCommand,
		DockableWindow,
		Appearance
	}
}
