/*
 * Returns long and short unit names for a parameter name, with ReadSettings declared beside both
 * lookups.
 */
using System;

namespace FOG.Interfaces
{
    public interface IMeasurementUnitsSettings
    {
        String GetLongUnitName(String parameterName);

        String GetShortUnitName(String parameterName);

        void ReadSettings();
    }
}
