/*
 * Holds two flags per edited object: whether it came from the selection and whether it is used.
 */
namespace FOG.Interfaces
{
    public interface IFogGroupEditedObjectParameters
    {
        bool IsFromSelection { get; set; }
        bool IsUsed { get; set; }
    }
}
