/*
 * Supplies a lookup from element names, such as "Manhole" or "Pipe", to the data-object types they
 * correspond to on the Evdania.Extran side. Most names have a type of their own, but five area
 * kinds (Building, Green, Road, Water, VirtualArea) share FlaecheDO and both catchment kinds share
 * GipsEinzugsflaecheDO, so the mapping cannot be inverted one-to-one.
 */
using System;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.GroupFiltering
{
    static class FogElementToHeTypeMapping
    {
        public static IDictionary<string, Type> HeTypeByFogElementName
        {
            get
            {
                // A new dictionary is built on each read of the property, so a caller may add or
                // remove entries without affecting later readers, at the cost of rebuilding it
                // every time. Keys use the default comparer, so lookup is case-sensitive and the
                // indexer throws for names not listed here.
                return new Dictionary<string, Type>
                {
                    {"Manhole", typeof(Evdania.Extran.Data.DataObjects.SchachtDO)},
                    {"Basin", typeof(Evdania.Extran.Data.DataObjects.SpeicherschachtDO)},
                    {"Soakaway", typeof(Evdania.Extran.Data.DataObjects.VersickerungselementDO)},
                    {"Outlet", typeof(Evdania.Extran.Data.DataObjects.AuslassDO)},

                    {"Pipe", typeof(Evdania.Extran.Data.DataObjects.RohrDO)},
                    {"QController", typeof(Evdania.Extran.Data.DataObjects.QReglerDO)},
                    {"HController", typeof(Evdania.Extran.Data.DataObjects.HReglerDO)},
                    {"Orifice", typeof(Evdania.Extran.Data.DataObjects.GrundSeitenauslassDO)},
                    {"Pump", typeof(Evdania.Extran.Data.DataObjects.PumpeDO)},
                    {"Throttle", typeof(Evdania.Extran.Data.DataObjects.DrosselDO)},
                    {"Weir", typeof(Evdania.Extran.Data.DataObjects.WehrDO)},
                    {"Valve", typeof(Evdania.Extran.Data.DataObjects.SchieberDO)},

                    {"Building", typeof(Evdania.Extran.Data.DataObjects.FlaecheDO)},
                    {"Green", typeof(Evdania.Extran.Data.DataObjects.FlaecheDO)},
                    {"Road", typeof(Evdania.Extran.Data.DataObjects.FlaecheDO)},
                    {"Water", typeof(Evdania.Extran.Data.DataObjects.FlaecheDO)},
                    {"VirtualArea", typeof(Evdania.Extran.Data.DataObjects.FlaecheDO)},

                    {"PointSource", typeof(Evdania.Extran.Data.DataObjects.EinzeleinleiterDO)},
                    {"Catchment", typeof(Evdania.Extran.Data.DataObjects.GipsEinzugsflaecheDO)},

                    {"SanitaryCatchment", typeof(Evdania.Extran.Data.DataObjects.GipsEinzugsflaecheDO)},

                    {"ExternalAreas", typeof(Evdania.Extran.Data.DataObjects.AussengebietDO)},
                    {"StormwaterTreatment", typeof(Evdania.Extran.Data.DataObjects.RegenwasserbehandlungDO)},
                    {"Raingauge", typeof(Evdania.Extran.Data.DataObjects.RegenschreiberDO)},

                    {"Bauwerk", typeof(Evdania.Extran.Data.DataObjects.BauwerkDO)},
                };
            }
        }
    }
}
