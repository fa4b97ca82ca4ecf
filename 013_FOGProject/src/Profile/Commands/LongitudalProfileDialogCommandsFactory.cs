/*
 * Creates the longitudinal profile commands for the dialog. Each factory method builds one command
 * from the project's ProjectType, a shared precision and the caller's options, then returns it
 * through InitializeCommand. The precision is read once, in the constructor, from the project
 * structure, so every command from one factory gets the same value unless a subclass changes it.
 * Subclasses supply the pipe-bottom-from-slope command and may replace the two virtual manhole
 * commands.
 */
using System;
using FOG.Interfaces;
using FOG.Project.Profile.Commands.Assign;
using FOG.Project.Profile.Commands.Interpolate;
using FOG.Project.Settings;

namespace FOG.Project.Profile.Commands
{
    public abstract class LongitudalProfileDialogCommandsFactory : ILongitudalProfileDialogCommandsFactory
    {
        protected readonly IFogProject m_project;
        /// <summary>
        /// This field is protected and not readonly, so a subclass may change it after
        /// construction, and commands created afterwards get the new value.
        /// </summary>
        protected int m_precision;

        /// <summary>
        /// Left to subclasses; this class gives no default for it.
        /// </summary>
        public abstract ILongitudalProfileCommand CreateCommandPipeBottomFromSlope(double slope, bool fromFirstElevationValue, bool adaptManholes);

        public LongitudalProfileDialogCommandsFactory(IFogProject project)
        {
            // The null check comes first because the precision lookup below dereferences the
            // project.
            if (project == null) throw new ArgumentNullException("project");
            m_project = project;
            m_precision = FogPrecisionProvider.GetPrecision(m_project.Structure);
        }
        public virtual ILongitudalProfileCommand CreateCommandBottomManholeToGroundLevel(double height, AssignmentMode mode)
        {
            var command = new SetManholeBottomLevelByGroundLevelCommand(m_project.ProjectType, m_precision, mode);
            command.Height = height;

            return InitializeCommand(command);
        }
        public ILongitudalProfileCommand CreateCommandBottomManholeToPipes(AssignmentMode mode, bool onlyForManholesWithoutStructure, bool onlyWhereManholeInvertHigher)
        {
            var command = new SetManholeBottomLevelToPipeLevelCommand(m_project.ProjectType, m_precision, mode, onlyForManholesWithoutStructure, onlyWhereManholeInvertHigher);
            return InitializeCommand(command);
        }
        public ILongitudalProfileCommand CreateCommandHightManholeByBottom(double height, AssignmentMode mode)
        {
            // Unlike the other commands, this one is built without the project type; only
            // precision and mode are passed.
            var command = new SetManholeTopLevelByBottomCommand(m_precision, mode);
            command.Height = height;

            return InitializeCommand(command);
        }
        public virtual ILongitudalProfileCommand CreateCommandHightManholeByTop(double height, AssignmentMode mode)
        {
            var command = new SetManholeBottomLevelByTopCommand(m_project.ProjectType, m_precision, mode);
            command.Height = height;

            return InitializeCommand(command);
        }
        public ILongitudalProfileCommand CreateCommandPipesToBottomManhole(AssignmentMode mode, bool onlyWherePipeInvertIsLower)
        {
            var command = new SetPipeLevelsToBottomManholeLevelCommand(m_project.ProjectType, m_precision, mode, onlyWherePipeInvertIsLower);
            return InitializeCommand(command);
        }
        public ILongitudalProfileCommand CreateCommandTopManholeToGroundLevel(AssignmentMode mode)
        {
            var command = new SetManholeTopLevelByGroundLevelCommand(m_project.ProjectType, m_precision, mode);
            return InitializeCommand(command);
        }

        /// <summary>
        /// Each interpolation factory passes the dialog's InterpolationMode through unchanged, and
        /// that mode decides which levels supply points and whether measured levels may be
        /// overwritten.
        /// </summary>
        public ILongitudalProfileCommand CreateCommandInterpolateTopManhole(InterpolationMode mode)
        {
            var command = new InterpolateManholeTopCommand(m_project.ProjectType, m_precision, mode);
            return InitializeCommand(command);
        }
        public ILongitudalProfileCommand CreateCommandInterpolateBottomManhole(InterpolationMode mode)
        {
            ILongitudalProfileCommand command = new InterpolateManholeBottomCommand(m_project.ProjectType, m_precision, mode);
            return InitializeCommand(command);
        }
        public ILongitudalProfileCommand CreateCommandInterpolateTopPipe(InterpolationMode mode)
        {
            ILongitudalProfileCommand command = new InterpolatePipeTopCommand(m_project.ProjectType, m_precision, mode);
            return InitializeCommand(command);
        }
        public ILongitudalProfileCommand CreateCommandInterpolateBottomPipe(InterpolationMode mode)
        {
            ILongitudalProfileCommand command = new InterpolatePipeBottomCommand(m_project.ProjectType, m_precision, mode);
            return InitializeCommand(command);
        }

        public ILongitudalProfileCommand CreateCommandChangeManholeStatus(fogMeasurementTypes fromStatus, fogMeasurementTypes toStatus)
        {
            var command = new ChangeManholeStatusCommand(m_project.ProjectType, m_precision) { From = fromStatus, To = toStatus };
            return InitializeCommand(command);
        }
        public ILongitudalProfileCommand CreateCommandChangePipesStatus(fogMeasurementTypes fromStatus, fogMeasurementTypes toStatus)
        {
            var command = new ChangePipesStatusCommand(m_project.ProjectType, m_precision) { From = fromStatus, To = toStatus };
            return InitializeCommand(command);
        }
        /// <summary>
        /// Returns the command it is given, unchanged. Every factory method in this class passes
        /// its command through here, so setup added here would reach all of them.
        /// </summary>
        protected ILongitudalProfileCommand InitializeCommand(ILongitudalProfileCommand command)
        {
            return command;
        }
    }
}
