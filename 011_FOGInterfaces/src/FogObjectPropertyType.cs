/*
 * Value kinds an object property may hold; Unknown is zero, so an unset kind reads as Unknown.
 */
namespace FOG.Interfaces
{
    public enum FogObjectPropertyType
    {
        Unknown,

        Boolean,

        Short,

        Integer,

        Float,

        Double,

        Date,

        String,

        Domain,

        Field,

        Delegate
    }
}
