namespace FOG.Interfaces
{
    public enum FogLicenseType
    {
        Invalid,

        Demo,

        Full,

        // Other names the callers use for the same values.
        NoLicense = Invalid,
        DemoLicense = Demo,
        FullVersion = Full,
        Paid = Full
    }
}
