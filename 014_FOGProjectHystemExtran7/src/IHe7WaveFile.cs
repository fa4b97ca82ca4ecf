/*
 * Declares an item that holds a settable wave file path string.
 */
using FOG.Interfaces;
using System;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7WaveFile
    {
        String FilePath { get; set; }
    }
}
