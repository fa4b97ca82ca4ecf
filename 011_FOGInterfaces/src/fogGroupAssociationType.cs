namespace FOG.Interfaces
{
	/// <summary>
	/// Способ зависимости двух типов объектов.
	/// </summary>
	public enum fogGroupAssociationType
	{
        /// <summary>
        /// Независимые объекты.
        /// </summary>
        gatIndependentGroups = 0,
        /// <summary>
        /// Начальный тип объекта зависит от конечного типа объекта.
        /// </summary>
        gatFromGroupDependsOnTo = 1,
        /// <summary>
        /// Конечный тип объекта завит от начального типа объекта.
        /// </summary>
        gatToGroupDependsOnFrom = 2,

		// Association kinds the callers name, values of their own.
		stronglyAssociated = 3,
		BelongsTo = 4,
		HasMany = 5,
		atChild = 6,
		CHILD = 7,
		agtByValue = 8,
		fo2MainStructureObject = 9,
		ParentChildren = 10,
		Parent = 11,
		Dependent = 12,
		Composite = 13,
		PrimaryDependent = 14
	}
}
