namespace FOG.Interfaces.Settings
{
    /// <summary>
    /// A point symbol: its shape, its fill and border, and its radius.
    /// </summary>
    public interface IFOGSymbolSetting
    {
        TypeSymbol Symbol { get; set; }

        TypeSymbol DefaultSymbol { get; set; }

        IFOGAreaSetting Area { get; set; }

        IFOGIntSetting RadiusSymbol { get; set; }
    }
}
