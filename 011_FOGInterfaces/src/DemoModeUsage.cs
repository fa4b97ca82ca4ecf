namespace FOG.Interfaces
{
    public enum DemoModeUsage
    {
        Forbidden,

        Decreasive,

        Full,

        // No project loaded, or its demo condition could not be read.
        Undefined = 3
    }
}
