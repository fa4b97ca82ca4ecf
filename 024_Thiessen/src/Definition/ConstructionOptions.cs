namespace Thiessen.Definition
{
    /// <summary>
    /// The options of a Thiessen construction around lines.
    /// </summary>
    public interface ISimplifiedThiessenForLineConstructionOptions
    {
        /// <summary>
        /// Distance below which two places count as one, in the units of the diagram.
        /// </summary>
        double Tolerance { get; set; }

        /// <summary>
        /// The factor that turns diagram coordinates into the grid the diagram is built on; the
        /// coordinates are rounded to 1 / DiagramScale.
        /// </summary>
        double DiagramScale { get; set; }
    }

    /// <summary>
    /// The options of a Thiessen construction around lines with progress reporting.
    /// </summary>
    public class ExtendedThiessenForLineConstructionOptions : ISimplifiedThiessenForLineConstructionOptions
    {
        public ExtendedThiessenForLineConstructionOptions()
        {
            DiagramScale = 1000d;
        }

        public double Tolerance { get; set; }

        public double DiagramScale { get; set; }

        /// <summary>
        /// The main progress bar, asked whether the user cancelled; may be null.
        /// </summary>
        public IThiessenProgressBar ProgressDialogManager { get; set; }

        /// <summary>
        /// The progress bar that shows the steps of the construction; may be null.
        /// </summary>
        public IThiessenProgressBar AuxiliaryProgressBar { get; set; }

        /// <summary>
        /// The progress message; {0} takes the number of the step and {1} the number of steps.
        /// </summary>
        public string ProgressTemplateMessage { get; set; }
    }
}
