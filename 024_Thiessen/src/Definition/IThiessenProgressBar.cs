namespace Thiessen
{
    /// <summary>
    /// Lets the user stop a running construction.
    /// </summary>
    public interface IUserCancelValidator
    {
        /// <summary>
        /// Throws when the user has asked to stop.
        /// </summary>
        void ValidateCanceled();
    }

    /// <summary>
    /// The progress display that a Thiessen construction reports to.
    /// </summary>
    public interface IThiessenProgressBar : IUserCancelValidator
    {
        void Initialize(string message, double max);

        void Update(string message, double max);

        string Message { get; set; }

        double Maximum { get; }

        double Position { get; }

        void CoverRest();

        void Hide();

        void SetPosition(double position);

        void Step(double delta);

        void Step();
    }
}
