/*
 * Parameter buffer for an external area id, an area and a Cn; Cn is nullable, so a missing value
 * differs from zero.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;


    public interface IHe7CnArea : IFogParameterBuffer
    {
        string ExternalAreaId { get; set; }

        int? Cn { get; set; }

        double Area { get; set; }
    }
}
