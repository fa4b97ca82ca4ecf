// Stands in for the maker's library Evdania.Extran.Data.ExtranIO (class ExtranSimulationManager).
using System;
using System.Linq;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>The hydraulic checks the simulation engine runs on single objects of a model.</summary>
    public class ExtranSimulationManager
    {
        /// <summary>
        /// Full-flow velocity and discharge of a circular pipe from its slope: after
        /// Prandtl-Colebrook with the roughness kb [mm] when Rauigkeitsansatz is set, else after
        /// Manning-Strickler with kst [m^(1/3)/s]. The shown roughness is used when set, else the
        /// pipe's roughness. A pipe without length, diameter or fall gets 0.
        /// </summary>
        public void CheckRohr(RohrDO rohr)
        {
            double d = rohr.DurchmesserM;
            double gefaelle = rohr.Laenge > 0 ? (rohr.SohlhoeheOben - rohr.SohlhoeheUnten) / rohr.Laenge : 0.0;
            double rauheit = rohr.RauhigkeitAnzeige > 0 ? rohr.RauhigkeitAnzeige : rohr.Rauigkeitsbeiwert;
            double v;
            if (d <= 0 || gefaelle <= 0)
            {
                v = 0.0;
            }
            else if (rohr.Rauigkeitsansatz)
            {
                v = Hydraulik.Vollfuellgeschwindigkeit(rauheit / 1000.0, d, gefaelle);
            }
            else
            {
                v = rauheit * Math.Pow(d / 4.0, 2.0 / 3.0) * Math.Sqrt(gefaelle);
            }
            rohr.HydraulischerRadius = d / 4.0;
            rohr.GeschwindigkeitVollfuellung = v;
            rohr.DurchflussVollfuellung = v * Math.PI * d * d / 4.0;
        }

        /// <summary>
        /// The volume [m³] of a storage structure filled to the given height above its bottom: the
        /// areas of its level/area table integrated over the height (trapezoids, the last area held
        /// above the table's top).
        /// </summary>
        public double SpeicherschachtGetVolume(SpeicherbauwerkDO speicher, double hoehe)
        {
            var tabelle = speicher.Tabelle;
            if (tabelle == null || tabelle.Count == 0 || hoehe <= 0)
            {
                return 0.0;
            }
            var punkte = tabelle.OrderBy(p => p.Key).ToList();
            double volumen = 0.0, h0 = 0.0, a0 = punkte[0].Value;
            foreach (var p in punkte)
            {
                if (p.Key <= h0)
                {
                    a0 = p.Value;
                    continue;
                }
                double h1 = Math.Min(p.Key, hoehe);
                double a1 = a0 + (p.Value - a0) * (h1 - h0) / (p.Key - h0);
                volumen += (a0 + a1) / 2.0 * (h1 - h0);
                if (p.Key >= hoehe)
                {
                    return volumen;
                }
                h0 = p.Key;
                a0 = p.Value;
            }
            return volumen + a0 * (hoehe - h0);
        }
    }
}
