/*
 * Internal initialisation and update steps for a structure, including plugin setup.
 */
using FOG.Interfaces;

namespace FOG.Project.Structure
{
    internal interface IFogStructureInitialize
    {
        void Init();
        void InitializeNewlyCreatedStructure();
        void InitPlugins();
        void Update();
    }
}
