/*
 * Observable row provider for one variation with a name, an enabled flag and a read-only factor
 * type.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7DryWeatherFlowVariation : IFogObservableRowProvider
    {
        #region Properties

        string Name { get; set; }

        bool Enabled { get; set; }

        He7DryWeatherFlowFactorType FactorType { get; }

        #endregion Properties
    }
}
