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
        OnlyOid = 1,

        // Other names the callers use for the same values (the Intersect tool knows no other).
        JoinAttributes = All,
        JoinRow1AndRow2AttributesToRow2 = All,
        NoJoining = OnlyOid,
        JoinNone = OnlyOid,
        JoinOnlyContainerAttributes = All,
        Container1Only = JoinOnlyContainerAttributes
    }
}
