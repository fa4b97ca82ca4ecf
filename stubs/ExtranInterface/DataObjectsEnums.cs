// Stands in for the maker's library ExtranInterface (the enumerations of ExtranInterface.DataObjectsEnums).
namespace ExtranInterface.DataObjectsEnums
{
    /// <summary>How a manhole is coupled to the 2D surface.</summary>
    public enum ECoupling2DType
    {
        None = 0,
        Coupled = 1
    }

    /// <summary>Whether an object is designed.</summary>
    public enum EDesignState
    {
        NoDesign = 0,
        Design = 1
    }

    /// <summary>Where a manhole of the 2D model comes from.</summary>
    public enum EPlanningState
    {
        None = 0,
        HEManhole,
        HEManholeAlreadyPresent,
        ManholeOutlet
    }

    /// <summary>Whether runoff is generated on the 2D surface.</summary>
    public enum EDbRunoff2DGeneration
    {
        Nothing = 0,
        Generation = 1
    }
}
