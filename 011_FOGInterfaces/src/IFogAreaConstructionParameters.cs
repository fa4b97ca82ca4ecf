namespace FOG.Interfaces
{
	/// <summary>
	/// The base interface for area construction parameters.
	/// </summary>
	public interface IFogAreaConstructionParameters : IFogClone
	{
		/// <summary>
		/// Indicates whether to show dialog sequence after the new feature is constructed.
		/// </summary>
		bool ShowDialog { get; set; }

		/// <summary>
		/// The buffer containing custom values to be used for attribute setting in lieu of the system defaults.
		/// This is not a complete row, containing values of all predicted fields. Instead, only required values
		/// are being stored here. The values are detected by special "magic numbers", standing for empty fields.
		/// 
		/// Default value is null, to be used for detecting system default values are required.
		/// 
		/// When ParentRow is set, CustomValues usually are not used. 
		/// See documentation for parent row and derivation to find out more.
		/// </summary>
		IFogPartialRowBuffer CustomValues { get; set; }

		/// <summary>
		/// Normally these parameters refer to an area which is being constructed after a river segment has been created.
		/// In this case the segment parameters are passed to indicate additional fields and to extra-slicing. 
		/// The parent row also may be involved in default value calculation algorithm (e.g. for Obj_Height).
		/// 
		/// If custom values are set, parent row values should be overridden in the new row.
		/// In this sense CustomValues buffer serves as "initializing template" for all new row member values.
		/// Parent row and CustomValues rows should NOT intersect each other ("by contract promise").
		/// 
		/// The new row will have its ID and NAME properties set automatically regardless of parent row properties. 
		/// </summary>
		IFogRow ParentRow { get; set; }

		/// <summary>
		/// Indicates whether the owner of new feature should be connected with some other feature of a given type.
		/// Normally containing the reference to a segment feature class.
		/// </summary>
		IFogRunoffAreaAssignment Connections { get; set; }

		/// <summary>
		/// These parameters are used in system advanced mechanisms. They include the specified catchment ID,
		/// the ID of the catchment whose extra geometry was used for construction, etc. They are also used in some
		/// cases so that the system creates the catchment only when they (the parameters) ARE NOT NULL. It prevents
		/// massive consomption of disk space for entities such as isolation catchments that are not to be stored
		/// in the catchment group.
		/// </summary>
		ISimpleParametersDictionary OtherParameters { get; set; }
	}
}
