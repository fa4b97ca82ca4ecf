/*
 * Declares a property whose value source is a NoValueSource, so it names neither a local field nor
 * an external link.
 */
using FOG.Interfaces;

namespace FOG.Project
{
    public class CalculatedProperty :
        ObjectProperty
    {
        public CalculatedProperty(string name, FogObjectPropertyType dataType)
            : base(name, dataType)
        {
            ValueSource = new NoValueSource();
        }
    }
}
