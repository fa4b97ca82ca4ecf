/*
 * Declares one call that pushes a value into a control by name.
 */
namespace FOG.Interfaces
{
    public interface IFogObjectControlImpl
    {
        void ApplyValueToControl(string sName, object value);
    }
}
