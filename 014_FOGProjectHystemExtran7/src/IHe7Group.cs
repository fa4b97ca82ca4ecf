/*
 * A named, renamable group parameter with a comments string.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;


    internal interface IHe7Group : IFogParameter, IDistinguishable, IRenamable
    {
        // Properties
        string Comments { get; set; }
    }
}
