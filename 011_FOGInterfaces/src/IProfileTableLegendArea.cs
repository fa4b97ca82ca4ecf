using FOG.Interfaces.Settings;

namespace FOG.Interfaces
{
    /// <summary>
    /// Interface of the profile table legend
    /// </summary>
    public interface IProfileTableLegendArea : IProfileTableArea, IProfileArea, IHorizontalArea, IVerticalArea
    {
        /// <summary>
        /// Appended when text is cut off at MaxTextLength.
        /// </summary>
        string NotEnoughSpaceTerminator { get; }

        int MaxTextLength { get; }
    }
}
