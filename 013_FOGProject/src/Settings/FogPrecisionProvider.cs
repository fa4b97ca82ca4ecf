/*
 * Reads the decimal-place count of the TopLevel field in the Manhole element table of a network
 * structure. A negative count falls back to DEFAULT_NETWORK_PRECISION.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.Settings
{
    public static class FogPrecisionProvider
    {
        public const int DEFAULT_NETWORK_PRECISION = 6;
        public const int DEFAULT_NETWORK_PRECISION_FOR_TEST = 3;

        public static int GetPrecision(IFogStructure structure)
        {
            if (structure == null) { throw new ArgumentNullException("structure"); }

            // The casts throw InvalidCastException when the structure is not an element db
            // context.
            int precision = ((IDbSetFields<IFogField>)((IFogDbContext<IFogElement>)structure)["Manhole"].Fields)["TopLevel"].DecimalPlaces;
            // A count of -1 becomes 6. Zero is kept as a valid precision.
            if (precision < 0)
            {
                precision = DEFAULT_NETWORK_PRECISION;
            }
            return precision;
        }
    }
}
