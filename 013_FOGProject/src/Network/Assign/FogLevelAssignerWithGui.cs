/*
 * Starts each GUI level-assignment command by building the matching workflow with the current
 * project and a shared application context, then running it under the given caption. The three
 * manhole top/bottom workflows also get a height validator from CreateHeightValidator, which
 * subclasses can override to change which heights count as invalid.
 */
using FOG.Interfaces;
using FOG.Common;

namespace FOG.Project.Network.Assign
{
    public class FogLevelAssignerWithGui : ILevelAssignerWithGui
    {
        public FogLevelAssignerWithGui(IBelnoTra extension)
        {
            Extension = extension;
            // One context is built per instance from the extension's application and is passed to
            // every workflow this object starts.
            Context = new ApplicationContext(extension.Application);
        }

        protected ApplicationContext Context { get; set; }

        protected IBelnoTra Extension { get; set; }

        /// <summary>
        /// This is resolved on each access, so every command uses whichever project is current when
        /// it is invoked.
        /// </summary>
        protected IFogProject CurrentProject
        {
            get { return Extension.ProjectRepository.CurrentProject; }
        }

        public void AdjustManholeTopLevelToGroundLevel(string caption)
        {
            var workflow = new ManholeTopLevelToGroundLevelAssignerWorkflow(CurrentProject, Context);
            workflow.Run(caption);
        }

        /// <summary>
        /// Virtual so a subclass can replace how this single adjustment is started.
        /// </summary>
        public virtual void AdjustManholeBottomLevelToGroundLevel(string caption)
        {
            new ManholeBottomLevelToGroundLevelAssignerWorkflow(CurrentProject, Context)
            {
                HeightValidator = CreateHeightValidator()
            }.Run(caption);
        }

        public void AdjustManholeTopLevelToBottomLevel(string caption)
        {
            new ManholeTopLevelToBottomLevelAssignerWorkflow(CurrentProject, Context)
            {
                HeightValidator = CreateHeightValidator()
            }.Run(caption);
        }

        public void AdjustManholeBottomLevelToTopLevel(string caption)
        {
            new ManholeBottomLevelToTopLevelAssignerWorkflow(CurrentProject, Context)
            {
                HeightValidator = CreateHeightValidator()
            }.Run(caption);
        }

        public void AdjustManholeLevelsToPipeLevels(string caption)
        {
            var workflow = new ManholeLevelsToPipeLevelsAssignerWorkflow(CurrentProject, Context);
            workflow.Run(caption);
        }

        public void AdjustPipeLevelsToManholeLevels(string caption)
        {
            var workflow = new PipeLevelsToManholeLevelsAssignerWorkflow(CurrentProject, Context);
            workflow.Run(caption);
        }

        /// <summary>
        /// Each call returns a new validator; override it to change the height rule for the
        /// workflows that use a validator.
        /// </summary>
        protected virtual IHeightValidator CreateHeightValidator()
        {
            return new HeightValidator();
        }

        protected class HeightValidator : IHeightValidator
        {
            public virtual bool IsHeightInvalid(double height)
            {
                // NaN, zero and negative heights are rejected. For example, 0.0 and -5 are
                // invalid, while 0.01 is valid. Infinity passes because it is neither NaN nor less
                // than or equal to 0.
                return double.IsNaN(height) || height <= 0;
            }
        }
    }
}
