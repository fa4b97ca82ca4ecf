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

		// A parent's link to its dependent objects, and a dependent object's link to its parent;
		// weak containment and one-way links are values of their own.
		atParent = Dependent,
		Containment = Dependent,
		OneToMany = Parent,
		fogGrpOnedirectional = Parent,
		A = Parent,
		WeakContainment = 20,
		OneWay = 21,

		// Association kinds the callers name, values of their own.
		stronglyAssociated = 3,
		BelongsTo = 4,
		HasMany = 5,
		atChild = 6,
		Parent = 11,
		Dependent = 12,
		Composite = 13,
		// The structures a pipe registers as its dependants (weirs, pumps, orifices, valves, ...),
		// under the names the network selection, the structure collection and the row updater look for.
		CHILD = Dependent,
		agtByValue = Dependent,
		fo2MainStructureObject = Dependent,
		ParentChildren = Dependent,

		// Other names the callers use for kinds above.
		OneToOne = Parent,
		eOneToOne = Parent,
		ReversedOneToOne = Parent,
		AssociationParent = Parent,
		SINGLE_VALUE = Parent,
		ktExclusiveGrouping = Parent,
		ManyToOne = HasMany,
		PrimaryDependent = 14
	}
}
