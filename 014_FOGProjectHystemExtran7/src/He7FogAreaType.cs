/*
 * Area surface types; Unknown is -1 and the others count up from 0.
 */
namespace FOG.Project.HystemExtran7 {

    public enum He7FogAreaType : short {
        Unknown = -1,
        Building,
        Green,
        Road,
        Water,
        Virtual
    }
}
