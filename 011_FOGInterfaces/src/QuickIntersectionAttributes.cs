namespace FOG.Interfaces
{
    /// <summary>
    /// Извещает, какие атрибуты нужно выдать быстрым пересечением.
    /// </summary>
    public enum QuickIntersectionAttributes : short
    {
        /// <summary>
        /// Выдается абсолютно все.
        /// </summary>
        All = 0,
        /// <summary>
        /// OBJECTID.
        /// </summary>
        OnlyOid = 1
    }
}
