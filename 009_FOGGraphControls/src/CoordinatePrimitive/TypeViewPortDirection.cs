/*
 * Names a view port's direction as one of two values, Forward or Reverse.
 */
namespace FOG.GraphControls.CoordinatePrimitive {
    public enum TypeViewPortDirection {

        Forward,

        Reverse
    }
}
