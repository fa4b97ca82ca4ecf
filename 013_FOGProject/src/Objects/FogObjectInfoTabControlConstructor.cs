/*
 * Declares an empty internal class with no members or behavior.
 */
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Objects
{
    class FogObjectInfoTabControlConstructor
    {
    }
}
