/*
 * Two string constants used as group editing parameter keys.
 */
namespace FOG.Project.Objects.GroupEditing
{
    public static class FogGroupEditingParamaters
    {
        public const string FROM_SELECTION = "FromSelection";
        public const string USED = "Used";
    }
}
