namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// Shapes of a point symbol.
    /// </summary>
    public enum TypeSymbol
    {
        Circle
    }
}
