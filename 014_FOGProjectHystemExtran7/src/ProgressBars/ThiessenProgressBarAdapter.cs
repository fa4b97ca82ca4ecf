/*
 * Adapter that lets the Thiessen code drive a FOG progress bar: every progress and cancel call is
 * forwarded unchanged to InternalProgressBar. The parameterless constructor leaves that bar null,
 * so it must be assigned before any forwarding member runs. Dispose disposes the wrapped bar and
 * clears the reference, after which forwarding members have nothing to call. ValidateCanceled and
 * Dispose both cast the wrapped bar, to the FOG cancel validator and to IDisposable respectively,
 * so it must implement both interfaces.
 */
using System;
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using Thiessen;

namespace FOG.Project.HystemExtran7.ProgressBars
{
    public class ThiessenProgressBarAdapter : IThiessenProgressBar, IDisposable, Thiessen.IUserCancelValidator
    {
        public ThiessenProgressBarAdapter()
        {
            
        }

        public ThiessenProgressBarAdapter(IFogProgressBar internalProgressBar)
        {
            InternalProgressBar = internalProgressBar;
        }

        public IFogProgressBar InternalProgressBar { get; set; }

        #region IDisposable Members

        /// <summary>
        /// This method is called from outside
        /// </summary>
        public void Dispose()
        {
            // The null check makes a second Dispose call harmless, since the reference is cleared
            // the first time.
            if (InternalProgressBar != null)
            {
                ((IDisposable)InternalProgressBar).Dispose();
            }
            InternalProgressBar = null;
        }

        #endregion

        #region IThiessenProgressBar Members

        /// <summary>
        /// Throws InvalidCastException if the wrapped bar does not implement
        /// FOG.Interfaces.IUserCancelValidator.
        /// </summary>
        public void ValidateCanceled()
        {
            ((FOG.Interfaces.IUserCancelValidator) InternalProgressBar).ValidateCanceledOnce();
        }

        public void Initialize(string message, double max)
        {
            InternalProgressBar.Initialize(message, max);
        }

        public void Update(string message, double max)
        {
            InternalProgressBar.Update(message, max);
        }

        public string Message
        {
            get { return InternalProgressBar.Message; }
            set { InternalProgressBar.Message = value; }
        }

        /// <summary>
        /// Read-only here; the maximum only changes through Initialize or Update.
        /// </summary>
        public double Maximum
        {
            get { return InternalProgressBar.Maximum; }
        }

        public void CoverRest()
        {
            InternalProgressBar.CoverRest();
        }

        public void Hide()
        {
            InternalProgressBar.Hide();
        }

        public void SetPosition(double position)
        {
            InternalProgressBar.SetPosition(position);
        }

        public void Step(double delta)
        {
            InternalProgressBar.Step(delta);
        }

        public void Step()
        {
            InternalProgressBar.Step();
        }

        public double Position
        {
            get { return InternalProgressBar.Position; }
        }

        #endregion
    }
}
