/*
 * Extends the generic settings manager with read-only access to four settings groups: pipe loss,
 * prefix, model comparison and project settings.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7SettingsManager : IFogSettingsManager
    {
        IHe7PipeLossSettings PipeLossSettings { get; }

        IHe7PrefixSettings PrefixSettings { get; }

        IHe7ModelComparisonSettings ModelComparisonSettings { get; }

        IHe7ProjectSettings ProjectSettings { get; }
    }
}
