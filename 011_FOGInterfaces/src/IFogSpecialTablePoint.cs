/*
 * Table point that clones itself, optionally formatting the copy, converts to and from an ArcGIS
 * WKSPointZ, and raises Changed.
 */
using System;
using ESRI.ArcGIS.esriSystem;

namespace FOG.Interfaces
{
	public interface IFogSpecialTablePoint
	{
		IFogSpecialTablePoint Clone();
		IFogSpecialTablePoint CloneAndFormat(IFogDoubleFormater formatter);
		WKSPointZ ToEsriPoint();
        void FromEsriPoint(WKSPointZ point, IFogDoubleFormater formatter);
		event EventHandler Changed;
	}

}
