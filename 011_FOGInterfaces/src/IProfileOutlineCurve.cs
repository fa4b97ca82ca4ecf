namespace FOG.Interfaces
{
    public interface IProfileOutlineCurve
    {
        /// <summary>
        /// True for the top curve, false for the bottom one.
        /// </summary>
        bool TopCurve { get; set; }
    }
}
