using FOG.Interfaces;

namespace FOG.Project
{
    /// <summary>
    /// Describes statistics item
    /// </summary>
    public sealed class NetworkStatisticsItem : INetworkStatisticsItem
    {
        /// <summary>
        /// Internal item's name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Title. May be used as visible name
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Feature acounts, distance, etc. Not set if item is not calculated
        /// </summary>
        public int Result { get; set; }
        /// <summary>
        /// <c>true</c> if <see cref="Result"/> and <see cref="Message"/> holds invalid values that should be recalculated
        /// </summary>
        public bool NeedRecalculate { get; set; }
        /// <summary>
        /// Message for UI purposes
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Result starts at 0 and NeedRecalculate false, so an unset result reads as a valid zero.
        /// </summary>
        public NetworkStatisticsItem(string name, string title)
        {
            Name = name;
            Title = title;
            Result = 0;

            NeedRecalculate = false;
            Message = null;
        }

        /// <summary>
        /// Creates new instance with message. Result is not set, <see cref="NeedRecalculate"/> is set to <c>false</c>
        /// </summary>
        public NetworkStatisticsItem(string name, string title, string message)
        {
            // Same defaults as the two-argument constructor, with a message attached for display.
            Name = name;
            Title = title;
            Result = 0;

            NeedRecalculate = false;
            Message = message;
        }
    }
}
