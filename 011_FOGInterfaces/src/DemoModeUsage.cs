namespace FOG.Interfaces
{
    public enum DemoModeUsage
    {
        Forbidden,

        Decreasive,

        Full
    }
}
