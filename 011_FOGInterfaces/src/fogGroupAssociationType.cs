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
        gatToGroupDependsOnFrom = 2
	}
}
