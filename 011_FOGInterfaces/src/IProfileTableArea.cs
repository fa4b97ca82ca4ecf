using FOG.Interfaces.Settings;

namespace FOG.Interfaces
{
    /// <summary>
    /// functionality for both table area parts
    /// </summary>
    public interface IProfileTableArea : IProfileArea, IHorizontalArea
    {
        ITableAreaSetting Settings { get; }

        /// <summary>
        /// Text shown in a cell that has no value.
        /// </summary>
        string NoValueText { get; }

        /// <summary>
        /// Height below which the table area cannot be laid out.
        /// </summary>
        int MinRequiredHeight { get; }

        string NoUnit { get; }
    }
}
