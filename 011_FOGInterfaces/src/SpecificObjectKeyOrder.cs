namespace FOG.Interfaces
{
    /// <summary>
    /// Тип порядка id guid в строчных ConditionModelID.
    /// </summary>
    public enum SpecificObjectKeyOrder
    {
        /// <summary>
        /// Gives the order of the GUID and ID parts inside a key string.
        /// </summary>
        GUID_ID = 0,
        ID_GUID = 1
    }
}
