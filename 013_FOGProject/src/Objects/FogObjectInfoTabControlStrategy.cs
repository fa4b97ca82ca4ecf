/*
 * Declares an empty internal class with no members or behavior.
 */
using FOG.Common;
using FOG.Interfaces;
using System.Windows.Forms;
using System.Windows;

namespace FOG.Project.Objects
{
    class FogObjectInfoTabControlStrategy
    {
    }
}
