/*
 * Converts physical X and Y values to device coordinates, either as positions or as interval
 * lengths, within a settable device rectangle.
 */
using System.Drawing;

namespace FOG.Interfaces
{
    public interface IViewPortDeviceConverter
    {
        int ConvertToDeviceX(double pointX);

        int ConvertToDeviceY(double pointY);

        int ConvertToDeviceIntervalX(double pointX);

        int ConvertToDeviceIntervalY(double pointY);

        /// <summary>
        /// Device port for view port.
        /// </summary>
        Rectangle DevicePort { set; get; }
    }
}
