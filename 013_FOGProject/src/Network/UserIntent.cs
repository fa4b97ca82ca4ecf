namespace FOG.Project.Network
{
    /// <summary>
    /// Values of a network statistics item's Result: what the user chose for the item in the
    /// statistics options. Items start at 0, which means not chosen.
    /// </summary>
    public static class UserIntent
    {
        /// <summary>
        /// The user asked for the item's statistics.
        /// </summary>
        public const int IntentAccepted = 1;
    }
}
