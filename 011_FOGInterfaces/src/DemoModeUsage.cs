namespace FOG.Interfaces
{
    public enum DemoModeUsage
    {
        Forbidden,

        Decreasive,

        Full,

        // Other names the callers use for the same usages; the rest are usages of their own.
        Override = Forbidden,
        ForbiddenForVisibleFeatures = Forbidden,
        ProhibitedIfDemoMode = Forbidden,
        FailOnDemoMode = Forbidden,
        NoOverride = Full,
        Allowed = Full,
        Enabled = Full,
        Available = Full,
        OnlyFreeItems = Full,
        Yes = Full,
        Undefined = 3,
        Unknown = Undefined,
        No,
        CONTEXTUAL,
        Help,
        DemoMode,
        DemoOnly,
        Rigid
    }
}
