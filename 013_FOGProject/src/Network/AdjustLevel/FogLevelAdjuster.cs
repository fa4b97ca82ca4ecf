using FOG.Interfaces;
using FOG.Common;
using FOG.Common.Properties;

namespace FOG.Project.Network.AdjustLevel
{
    /// <summary>
    /// Adjusts manhole levels
    /// </summary>
    public abstract class FogLevelAdjuster : IAdjustLevels
    {
        /// <summary>
        /// Canceled by user
        /// </summary>
        protected static string Canceled { get { return Resources.CANCELED_BY_USER; } }

        /// <summary>
        /// extension
        /// </summary>
        protected readonly IBelnoTra m_extension;
        /// <summary>
        /// Application context
        /// </summary>
        protected readonly ApplicationContext m_appContext;

        /// <summary>
        /// Current project
        /// </summary>
        protected IFogProject Project { get { return m_extension.ProjectRepository.CurrentProject; } }

        /// <summary>
        /// Top manhole level to ground level commadn
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public ICommandResult AdjustManholeTopLevelToGroundLevel(string caption, AssignmentMode mode)
        {
            // The project is resolved at each call, so commands always act on whichever project is
            // current at that moment.
            return new AdjustManholeTopLevelToGroundLevelCommand(Project.Structure, m_appContext, mode).Perform(caption);
        }

        /// <summary>
        /// Bottom manhole level to ground level
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="height"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public virtual ICommandResult AdjustManholeBottomLevelToGroundLevel(string caption, double height, AssignmentMode mode)
        {
            return new AdjustManholeBottomLevelToGroundLevelCommand(Project.Structure, m_appContext, mode, height).Perform(caption);
        }

        /// <summary>
        /// Top manhole level to bottom manhole level
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="height"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public ICommandResult AdjustManholeTopLevelToBottomLevel(string caption, double height, AssignmentMode mode)
        {
            // Height is added to the bottom level here, while the bottom-level commands subtract
            // it.
            return new AdjustManholeTopLevelToBottomLevelCommand(Project.Structure, m_appContext, mode, height).Perform(caption);
        }

        /// <summary>
        /// Bottom manhole level to top manhole level
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="height"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public virtual ICommandResult AdjustManholeBottomLevelToTopLevel(string caption, double height, AssignmentMode mode)
        {
            return new AdjustManholeBottomLevelToTopLevelCommand(Project.Structure, m_appContext, mode, height).Perform(caption);
        }

        /// <summary>
        /// Manhole levels to pipe levels
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="mode"></param>
        /// <param name="onlyManholesWithoutStructure"></param>
        /// <param name="onlyWhereManholeInvertIsHigher"></param>
        /// <returns></returns>
        public abstract ICommandResult AdjustManholeLevelsToPipeLevels(string caption,
                                                                       AssignmentMode mode,
                                                                       bool onlyManholesWithoutStructure,
                                                                       bool onlyWhereManholeInvertIsHigher);
        
        /// <summary>
        /// Pipe levels to manholedLevels
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="mode"></param>
        /// <param name="onlyWherePipeInvertIsLower"></param>
        /// <returns></returns>
        public abstract ICommandResult AdjustPipeLevelsToManholeLevels(string caption,
                                                                       AssignmentMode mode,
                                                                       bool onlyWherePipeInvertIsLower);

        /// <summary>
        /// Creates new level adjusters
        /// </summary>
        /// <param name="extension"></param>
        public FogLevelAdjuster(IBelnoTra extension)
        {
            m_extension = extension;
            // The application context wraps the extension's application once, and every command
            // created here shares it.
            m_appContext = new ApplicationContext(m_extension.Application);
        }
    }
}
