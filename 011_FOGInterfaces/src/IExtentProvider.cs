/*
 * Supplies a geometric envelope as a read-only extent.
 */
namespace FOG.Interfaces
{
using ESRI.ArcGIS.Geometry;

public interface IExtentProvider
{
	IEnvelope Envelope { get; }
}
}
