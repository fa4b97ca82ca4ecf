/*
 * Plain set of four flags that configure a catchment calculation run. It has no logic.
 */
namespace FOG.Project.Catchment
{
    public class FogCatchmentCalculationParameters
    {
        public bool IsCatchmentSelection { get; set; }
        public bool UseCatchmentSelection { get; set; }
        public bool CreateGraphics { get; set; }
        public bool DeletePreviousGraphics { get; set; }
    }
}
