using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using SysProg = System;
using FOG.Project.Profile.Interpolators;

namespace FOG.Project.Profile.Commands.Interpolate
{
    /// <summary>
    /// Interpolates manhole bottom levels along the profile position FixUpX, working only on the
    /// selected manholes, or on all of them when none is selected.
    /// </summary>
    public class InterpolateManholeBottomCommand : InterpolateInProfileCommand
    {
        public InterpolateManholeBottomCommand(ProjectTypes engineType, int precision, InterpolationMode mode)
            : base(engineType, precision, mode)
        {
            this.Name = "CommandInterpolateBottomManhole";
        }

        #region ILongitudinalProfileCommand Members

        public override ICommandResult Apply(ILongitudinalProfileDataset profileDataset)
        {
            FogCommandResult result= new FogCommandResult() { CommandName = this.Name };

            // Built before any level changes, so values written in the loop do not feed back into
            // the interpolation.
            var interpolator = this.GetBottomManholeInterpolator(profileDataset);

            var manholes = profileDataset.Manholes;
            var pipes = profileDataset.Pipes;
            // The collection flag is read as "some are selected"; when it is false, every manhole
            // is processed.
            bool allSelected = !manholes.IsSelected;
            try
            {
                foreach (var manhole in manholes)
                {
                    if (allSelected == false && manhole.IsSelected == false) continue;

                    double bottomLevel = interpolator.Get(manhole.FixUpX);
                    // A measured bottom is kept, except in BetweenFirstAndLastValue mode, which overwrites
                    // every manhole in range.
                    if (this.m_profileEditor.GetBottomLevelMeasuredManhole(manhole) == false || this.InterpolationMode == InterpolationMode.BetweenFirstAndLastValue)
                        this.m_profileEditor.ChangeBottomLevelManhole(manhole, bottomLevel);

                    // In BetweenFirstAndLastValue mode the measured flag is dropped when the new level
                    // differs from the stored BottomLevel. The comparison is against the stored
                    // value, not the changed one, and is exact with no tolerance.
                    if (this.InterpolationMode == InterpolationMode.BetweenFirstAndLastValue && manhole.BottomLevelMeasured == true)
                    {
                        if (bottomLevel != manhole.BottomLevel)
                            manhole.BottomLevelMeasured = false;
                    }
                }
                result.Success = true;
            }
            catch (SysProg.Exception ex)
            {
                result.AddIfNotReported(FOG.Common.Properties.Resources.ERROR_COMMAND_INTERPOLATE_BOTTOM_MANHOLE + ": " + ex.Message, true);
            }
            return result;
        }

        /// <summary>
        /// Build the interpolation points. BetweenFirstAndLastValue uses only the first and last manhole in
        /// range. NotExistingFromExisting uses every in-range manhole with a level, and other modes use only measured
        /// ones. Any error leaves a partial or empty interpolator.
        /// </summary>
        private LineInterpolator GetBottomManholeInterpolator(ILongitudinalProfileDataset profileDataset)
        {
            var interpolator = new LineInterpolator();
            var manholes = profileDataset.Manholes;
            try
            {
                bool allSelected = !manholes.IsSelected;
                interpolator.Clear();
                if (this.InterpolationMode == InterpolationMode.BetweenFirstAndLastValue)
                {
                    var firstManhole = allSelected 
                        ? manholes.FirstOrDefault() 
                        : manholes.FirstOrDefault(m => m.IsSelected == true);
                    var lastManhole = allSelected
                        ? manholes.LastOrDefault()
                        : manholes.LastOrDefault(m => m.IsSelected == true);
                    // A single manhole in range, or a missing level at either end, gives no points
                    // at all.
                    if (firstManhole != null && lastManhole != null && lastManhole != firstManhole)
                    {
                        var firstLevel = this.m_profileEditor.GetBottomLevelManhole(firstManhole);
                        var lastLevel = this.m_profileEditor.GetBottomLevelManhole(lastManhole);
                        if (firstLevel.HasValue && lastLevel.HasValue)
                        {
                            interpolator.Add(new Point2D(firstManhole.FixUpX, firstLevel.Value));
                            interpolator.Add(new Point2D(lastManhole.FixUpX, lastLevel.Value));
                        }
                    }
                }
                else
                {
                    foreach (var manhole in manholes)
                    {
                        var level = this.m_profileEditor.GetBottomLevelManhole(manhole);
                        var measured = this.m_profileEditor.GetBottomLevelMeasuredManhole(manhole);
                        if (level.HasValue)
                        {
                            if (allSelected == false && manhole.IsSelected == false) continue;
                            // add points if linear or arch interpolation and the level is measured or if the level is not null an the interpolation is arch
                            if (this.InterpolationMode == InterpolationMode.NotExistingFromExisting || measured)
                                interpolator.Add(new Point2D(manhole.FixUpX, level.Value));
                        }
                    }
                }
            }
            catch (SysProg.Exception)
            { }
            return interpolator;
        }

        #endregion
    }
}
