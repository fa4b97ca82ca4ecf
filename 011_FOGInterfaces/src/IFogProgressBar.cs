using System;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;

namespace FOG.Interfaces
{
    /// <summary>
    /// This interface represents Progress Bar with message, which can be possibly divided into several shares-sub-progress bars.
    /// For example, the parts of the progress bar can be assigned to several tasks.
    /// </summary>
    public interface IFogProgressBar : IDisposable, ITrackCancelProvider, IUserCancelValidator
    {
        /// <summary>
        /// Tells whether a cancel check through IUserCancelValidator is needed.
        /// </summary>
        bool NeedsValidation { get; }

        /// <summary>
        /// Prepare the progress-bar for work (don't show it)
        /// </summary>
        void Initialize(string message, double max);

        /// <summary>
        /// This is an one call necessary and sufficient API for updating progress in loops
        /// Prepare the progress-bar for work and show it
        /// </summary>
        void Update(string message, double max);

        /// <summary>
        /// Text shown on the bar.
        /// </summary>
        string Message { get; set; }

        /// <summary>
        /// Maximum set by Initialize or Update.
        /// </summary>
        double Maximum { get; }

        /// <summary>
        /// Set the position to the last
        /// </summary>
        void CoverRest();

        /// <summary>
        /// Hide the progress-bar form
        /// </summary>
        void Hide();

        /// <summary>
        /// Set position indicated by progress bar form to the required value between .Min and .Max
        /// </summary>
        void SetPosition(double position);

        /// <summary>
        /// Step the progress bar for number normalized to Maximimum
        /// </summary>
        void Step(double delta);

        /// <summary>
        /// Step the progress bar for one step normalized to Maximimum
        /// </summary>
        void Step();

        /// <summary>
        /// Set the progress bar position to ((the actual position where progress bar stays) - (last step normalized to Maximum))
        /// </summary>
        double Position{get;}

        /// <summary>
        /// Use this method to prepare it for dividing progress bar into uniform shares
        /// If the Update method will be called, for example for 5 tasksShareCount, the progress bar will have 5 shares.
        /// </summary>
        /// <param name="tasksCount">count of shares to divide the progress bar</param>
        void PrepareSimpleTaskSharing(int tasksCount);

        /// <param name="weights"></param>
        void PrepareWeightedTaskSharing(params int[] weights);

        /// <summary>
        /// allows to cover a progress bar's share
        /// </summary>
        /// <returns></returns>
        IFogProgressBar CreateShareCoverer();
    }
}
