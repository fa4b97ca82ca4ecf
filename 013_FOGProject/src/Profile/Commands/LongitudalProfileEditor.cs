/*
 * Reads and writes manhole and pipe levels and their measured flags for the profile commands. Each
 * getter chooses by TypeMode: Add reads the pending Changed members, Replace reads the committed
 * ones, and any other mode yields null, false or zero. The level setters write the pending
 * members, rounded to LevelPrecision places. The manhole status setters write the committed flag
 * and roll the pending level back. The status getters fold a level and its flag into NoValue,
 * Measured or Assigned.
 */
using System;
using FOG.Interfaces;
using FOG.Common;

namespace FOG.Project.Profile.Commands
{
    public class LongitudalProfileEditor
    {
        private readonly ProjectTypes m_engineType;

        public LongitudalProfileEditor(ProjectTypes engineType)
        {
            // Add is the default, so until TypeMode is set every getter reads pending values.
            this.TypeMode = ChangesMode.Add;
            m_engineType = engineType;
        }

        /// <summary>
        /// Defaults to 0, so values are rounded to whole units until it is set; values below 0 or
        /// above 15 turn rounding off (see Round).
        /// </summary>
        public int LevelPrecision { get; set; }

        public ChangesMode TypeMode { get; set; }

        /// <summary>
        /// Writes only the pending level; the committed TopLevel is left as it is.
        /// </summary>
        public void ChangeTopLevelManhole(IManholeObject manhole, double newValue)
        {
            manhole.ChangedTopLevel = Round(newValue);
        }
        public void ChangeBottomLevelManhole(IManholeObject manhole, double newValue)
        {
            manhole.ChangedBottomLevel = Round(newValue);
        }

        /// <summary>
        /// Returns false when the manhole bottom lies above the pipe level plus DeltaBottom, or its
        /// top lies below the pipe level plus DeltaTop. Example: bottom 100, pipe level 99.5 and
        /// DeltaBottom 0.3 give 100 &gt; 99.8, so the result is false. A missing manhole level
        /// skips its check, pipeLevel is compared unrounded, and any exception ends the checks with
        /// true.
        /// </summary>
        public bool ValidatePipeLevelAgainstManhole(IPipeObject pipe, double pipeLevel, IManholeObject manhole)
        {
            try
            {
                double? manholeLevelBottom = GetBottomLevelManhole(manhole);
                if (manholeLevelBottom.HasValue == true && manholeLevelBottom.Value > pipeLevel + pipe.DeltaBottom)
                    return false;

                // The variable now holds the top level; it is reused rather than given a new name.
                manholeLevelBottom = this.GetTopLevelManhole(manhole);
                if (manholeLevelBottom.HasValue == true && manholeLevelBottom.Value < pipeLevel + pipe.DeltaTop)
                    return false;
            }
            catch
            { }
            return true;
        }
        public void ChangeFromLevelPipe(IPipeObject pipe, double? newValue)
        {
            // A null value clears the pending from-level instead of being rounded.
            pipe.FromLevelChanged = newValue == null ? (double?)null : Round(newValue.Value);
        }
        public void ChangeFromLevelTopPipe(IPipeObject pipe, double newValue)
        {
            pipe.FromLevelTopChanged = Round(newValue);
        }
        public void ChangeFromLevelBottomPipe(IPipeObject pipe, double newValue)
        {
            pipe.FromLevelBottomChanged = Round(newValue);
        }
        public void ChangeToLevelPipe(IPipeObject pipe, double? newValue)
        {
            pipe.ToLevelChanged = newValue == null ? (double?)null : Round(newValue.Value);
        }
        public void ChangeToLevelTopPipe(IPipeObject pipe, double newValue)
        {
            pipe.ToLevelTopChanged = Round(newValue);
        }
        public void ChangeToLevelBottomPipe(IPipeObject pipe, double newValue)
        {
            pipe.ToLevelBottomChanged = Round(newValue);
        }

        /// <summary>
        /// Returns null both when the chosen member has no value and for an unhandled TypeMode, so
        /// callers cannot tell the two apart.
        /// </summary>
        public double? GetTopLevelManhole(IManholeObject manhole)
        {
            double? topLevel = null;
            switch (this.TypeMode)
            {
                // In Add mode a manhole with a committed level of 100 but no pending value reads
                // as null, so the interpolation commands take no point from it.
                case ChangesMode.Add:
                    topLevel = manhole.ChangedTopLevel;
                    break;
                case ChangesMode.Replace:
                    topLevel = manhole.TopLevel;
                    break;
            }
            return topLevel;
        }
        public bool GetTopLevelMeasuredManhole(IManholeObject manhole)
        {
            bool levelMeasured = false;
            switch (this.TypeMode)
            {
                case ChangesMode.Add:
                    levelMeasured = manhole.ChangedTopLevelMeasured;
                    break;
                case ChangesMode.Replace:
                    levelMeasured = manhole.TopLevelMeasured;
                    break;
            }
            return levelMeasured;
        }
        public double? GetBottomLevelManhole(IManholeObject manhole)
        {
            double? bottomLevel = null;
            switch (this.TypeMode)
            {
                case ChangesMode.Add:
                    bottomLevel = manhole.ChangedBottomLevel;
                    break;
                case ChangesMode.Replace:
                    bottomLevel = manhole.BottomLevel;
                    break;
            }
            return bottomLevel;
        }
        public bool GetBottomLevelMeasuredManhole(IManholeObject manhole)
        {
            bool levelMeasured = false;
            switch (this.TypeMode)
            {
                case ChangesMode.Add:
                    levelMeasured = manhole.ChangedBottomLevelMeasured;
                    break;
                case ChangesMode.Replace:
                    levelMeasured = manhole.BottomLevelMeasured;
                    break;
            }
            return levelMeasured;
        }

        public double? GetFromLevelPipe(IPipeObject pipe)
        {
            double? fromLevel = null;
            switch (this.TypeMode)
            {
                case ChangesMode.Add:
                    fromLevel = pipe.FromLevelChanged;
                    break;
                case ChangesMode.Replace:
                    fromLevel = pipe.FromLevel;
                    break;
            }
            return fromLevel;
        }
        /// <summary>
        /// Pipe top and bottom levels are plain doubles, so an unhandled TypeMode yields 0, which
        /// looks the same as a real level of 0.
        /// </summary>
        public double GetFromLevelTopPipe(IPipeObject pipe)
        {
            double levelTop = 0;
            switch (this.TypeMode)
            {
                case ChangesMode.Add:
                    levelTop = pipe.FromLevelTopChanged;
                    break;
                case ChangesMode.Replace:
                    levelTop = pipe.FromLevelTop;
                    break;
            }
            return levelTop;
        }
        public double GetFromLevelBottomPipe(IPipeObject pipe)
        {
            double levelBottom = 0;
            switch (this.TypeMode)
            {
                case ChangesMode.Add:
                    levelBottom = pipe.FromLevelBottomChanged;
                    break;
                case ChangesMode.Replace:
                    levelBottom = pipe.FromLevelBottom;
                    break;
            }
            return levelBottom;
        }
        public bool GetFromLevelMeasuredPipe(IPipeObject pipe)
        {
            bool levelMeasured = false;
            switch (this.TypeMode)
            {
                case ChangesMode.Add:
                    levelMeasured = pipe.FromLevelMeasuredChanged;
                    break;
                case ChangesMode.Replace:
                    levelMeasured = pipe.FromLevelMeasured;
                    break;
            }
            return levelMeasured;
        }

        public double? GetToLevelPipe(IPipeObject pipe)
        {
            double? toLevel = null;
            switch (this.TypeMode)
            {
                case ChangesMode.Add:
                    toLevel = pipe.ToLevelChanged;
                    break;
                case ChangesMode.Replace:
                    toLevel = pipe.ToLevel;
                    break;
            }
            return toLevel;
        }
        public double GetToLevelTopPipe(IPipeObject pipe)
        {
            double levelTop = 0;
            switch (this.TypeMode)
            {
                case ChangesMode.Add:
                    levelTop = pipe.ToLevelTopChanged;
                    break;
                case ChangesMode.Replace:
                    levelTop = pipe.ToLevelTop;
                    break;
            }
            return levelTop;
        }
        public double GetToLevelBottomPipe(IPipeObject pipe)
        {
            double levelBottom = 0;
            switch (this.TypeMode)
            {
                case ChangesMode.Add:
                    levelBottom = pipe.ToLevelBottomChanged;
                    break;
                case ChangesMode.Replace:
                    levelBottom = pipe.ToLevelBottom;
                    break;
            }
            return levelBottom;
        }
        public bool GetToLevelMeasuredPipe(IPipeObject pipe)
        {
            bool levelMeasured = false;
            switch (this.TypeMode)
            {
                case ChangesMode.Add:
                    levelMeasured = pipe.ToLevelMeasuredChanged;
                    break;
                case ChangesMode.Replace:
                    levelMeasured = pipe.ToLevelMeasured;
                    break;
            }
            return levelMeasured;
        }

        /// <summary>
        /// A missing level has no value; otherwise its measured flag tells measured from assigned.
        /// </summary>
        public fogMeasurementTypes GetTopLevelStatusManhole(IManholeObject manhole)
        {
            return GetStatus(GetTopLevelManhole(manhole), GetTopLevelMeasuredManhole(manhole));
        }
        public fogMeasurementTypes GetBottomLevelStatusManhole(IManholeObject manhole)
        {
            return GetStatus(GetBottomLevelManhole(manhole), GetBottomLevelMeasuredManhole(manhole));
        }
        /// <summary>
        /// Pipe statuses combine the nullable from or to level with its flag; the non-nullable top
        /// and bottom values play no part.
        /// </summary>
        public fogMeasurementTypes GetFromLevelStatusPipe(IPipeObject pipe)
        {
            return GetStatus(GetFromLevelPipe(pipe), GetFromLevelMeasuredPipe(pipe));
        }
        public fogMeasurementTypes GetToLevelStatusPipe(IPipeObject pipe)
        {
            return GetStatus(GetToLevelPipe(pipe), GetToLevelMeasuredPipe(pipe));
        }

        /// <summary>
        /// A manhole's pending measured flag has no setter and follows the committed one: the flag is
        /// set through the committed member, and a pending level started and rolled back to the
        /// committed level marks the manhole changed, so the flag is stored when the profile is accepted.
        /// </summary>
        public void ChangeTopLevelStatusManhole(IManholeObject manhole, fogMeasurementTypes status)
        {
            // Only Measured sets the committed flag to true, so Assigned and NoValue both store
            // false.
            manhole.TopLevelMeasured = status == fogMeasurementTypes.Measured;
            // With a committed level, the pending level is staged as null; without one, it is
            // staged as 0. In both cases this happens before the rollback below.
            manhole.ChangedTopLevel = manhole.TopLevel.HasValue ? (double?)null : 0;
            manhole.RallbackTopLevel();
        }
        public void ChangeBottomLevelStatusManhole(IManholeObject manhole, fogMeasurementTypes status)
        {
            manhole.BottomLevelMeasured = status == fogMeasurementTypes.Measured;
            manhole.ChangedBottomLevel = manhole.BottomLevel.HasValue ? (double?)null : 0;
            manhole.RallbackBottomLevel();
        }
        /// <summary>
        /// Pipes have a settable pending flag, so only that flag is written; the committed flag and
        /// the levels are left alone.
        /// </summary>
        public void ChangeFromLevelStatusPipe(IPipeObject pipe, fogMeasurementTypes status)
        {
            pipe.FromLevelMeasuredChanged = status == fogMeasurementTypes.Measured;
        }
        public void ChangeToLevelStatusPipe(IPipeObject pipe, fogMeasurementTypes status)
        {
            pipe.ToLevelMeasuredChanged = status == fogMeasurementTypes.Measured;
        }

        /// <summary>
        /// A missing level always gives NoValue, even when the flag is true.
        /// </summary>
        private static fogMeasurementTypes GetStatus(double? level, bool measured)
        {
            if (!level.HasValue) return fogMeasurementTypes.NoValue;
            return measured ? fogMeasurementTypes.Measured : fogMeasurementTypes.Assigned;
        }

        public void Change()
        {
            switch (TypeMode)
            {
                case ChangesMode.Add:
                    break;
                default:
                    break;
            }
        }

        private double Round(double value)
        {
            // Math.Round accepts 0 to 15 digits, so a precision outside that range returns the
            // value unrounded instead of throwing. Math.Round rounds a midpoint to even: 98.456 at
            // precision 2 gives 98.46, and 0.125 at precision 2 gives 0.12.
            if (this.LevelPrecision < 0 || LevelPrecision > 15) return value;
            return Math.Round(value, LevelPrecision);
        }
    }
}
