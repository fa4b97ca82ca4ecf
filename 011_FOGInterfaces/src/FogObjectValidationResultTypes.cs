using System;

namespace FOG.Interfaces {
	/// <summary>
	/// Flags: results combine bitwise, for example Error | Warning = 0x05. Test membership with
	/// HasFlag or a mask, not with ==.
	/// </summary>
	[Flags]
	public enum FogObjectValidationResultTypes {
		/// <summary>
		/// No error
		/// </summary>
		None = 0x00,

		/// <summary>
		/// Critical error
		/// </summary>
		Error = 0x01,

		/// <summary>
		/// Question with choice between Yes and No
		/// </summary>
		YesNoQuestion = 0x02,

		/// <summary>
		/// Wraning
		/// </summary>
		Warning = 0x04
	}
}
