// Stands in for the maker's library Evdania.Laengsschnitt.Export (class DrawnLaengsschnitt).
using System.Collections.Generic;

namespace Evdania.Laengsschnitt.Export
{
    /// <summary>
    /// A longitudinal section ready to draw: its nodes in path order with their station (distance
    /// from the start), invert and top level.
    /// </summary>
    public class DrawnLaengsschnitt
    {
        private readonly List<LaengsschnittPunkt> _punkte = new List<LaengsschnittPunkt>();

        public DrawnLaengsschnitt(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public List<LaengsschnittPunkt> Punkte
        {
            get { return _punkte; }
        }
    }

    /// <summary>One node of a drawn longitudinal section.</summary>
    public class LaengsschnittPunkt
    {
        public LaengsschnittPunkt(string name, double station, double sohle, double deckel)
        {
            Name = name;
            Station = station;
            Sohle = sohle;
            Deckel = deckel;
        }

        public string Name { get; private set; }

        public double Station { get; private set; }

        public double Sohle { get; private set; }

        public double Deckel { get; private set; }
    }
}
