/*
 * A named 2D ground class with an optional class id, a description, a Manning-Strickler value and
 * a water level dependence flag.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7Groundclass2D : IFogParameter, IDistinguishable, IRenamable, IFogDatabaseTableBasedSpecialItem
    {
        int? ClassID { get; set; }

        string Description { get; set; }

        double? ManningStricklerValue { get; set; }

        /// <summary>
        /// A nullable bool: true, false or unset.
        /// </summary>
        bool? IsManningStricklerWaterlevelDependent { get; set; }
    }
}
