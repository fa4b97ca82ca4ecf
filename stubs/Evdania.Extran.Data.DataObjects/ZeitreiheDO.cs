// Stands in for the maker's library Evdania.Extran.Data.DataObjects (classes ZeitreiheDO, RegenreiheDO, MessdatenDO and enum EZeitreihe).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>What a time series holds.</summary>
    public enum EZeitreihe
    {
        Zufluss = 0,
        Durchfluss,
        Wasserstand,
        Regenreihe,
        Regenvorhersage,
        Temperatur,
        SteuerungHoeheAbsolut,
        SteuerungHoeheRelativ,
        SBG,
        SWG,
        Druck,
        Lage,
        SLG
    }

    /// <summary>
    /// A time series: pairs of time and value (null for a missing value). AktualisiereGrenzen
    /// brings Beginn, Ende and the value range up to date with the series.
    /// </summary>
    public class ZeitreiheDO : ModellObjektDO, INotifyPropertyChanged
    {
        private EZeitreihe _typ;

        public event PropertyChangedEventHandler PropertyChanged;

        public EZeitreihe Typ
        {
            get { return _typ; }
            set
            {
                if (_typ != value)
                {
                    _typ = value;
                    OnPropertyChanged("Typ");
                }
            }
        }

        public List<EvdaniaKeyValuePair<DateTime, double?>> Datenreihe { get; set; } = new List<EvdaniaKeyValuePair<DateTime, double?>>();

        /// <summary>Start of the rain or measurement period.</summary>
        public DateTime Regenbeginn { get; set; }

        /// <summary>End of the rain or measurement period.</summary>
        public DateTime Regenende { get; set; }

        /// <summary>Interval width of the series [min].</summary>
        public int Intervallbreite { get; set; }

        public DateTime Beginn { get; private set; }

        public DateTime Ende { get; private set; }

        public double? Minimum { get; private set; }

        public double? Maximum { get; private set; }

        public bool IsModified { get; private set; }

        /// <summary>
        /// Reads a series stored as bytes: per pair 8 bytes time (OLE date, double) and 8 bytes
        /// value (double, NaN for no value), little-endian. Null bytes give null.
        /// </summary>
        /// <summary>The values as bytes: per value the time (OLE date, 8 bytes) and the value (8 bytes, NaN for none); ConvertByteArrayToDataSeries reads them back.</summary>
        public static byte[] ConvertDataSeriesToByteArray(List<EvdaniaKeyValuePair<DateTime, double?>> series)
        {
            var bytes = new List<byte>(series.Count * 16);
            foreach (var value in series)
            {
                bytes.AddRange(BitConverter.GetBytes(value.Key.ToOADate()));
                bytes.AddRange(BitConverter.GetBytes(value.Value ?? double.NaN));
            }
            return bytes.ToArray();
        }

        public static List<EvdaniaKeyValuePair<DateTime, double?>> ConvertByteArrayToDataSeries(byte[] bytes)
        {
            if (bytes == null)
            {
                return null;
            }
            var reihe = new List<EvdaniaKeyValuePair<DateTime, double?>>();
            for (int i = 0; i + 16 <= bytes.Length; i += 16)
            {
                double zeit = BitConverter.ToDouble(bytes, i);
                double wert = BitConverter.ToDouble(bytes, i + 8);
                reihe.Add(new EvdaniaKeyValuePair<DateTime, double?>(DateTime.FromOADate(zeit), double.IsNaN(wert) ? (double?)null : wert));
            }
            return reihe;
        }

        public void AktualisiereGrenzen()
        {
            var reihe = Datenreihe ?? new List<EvdaniaKeyValuePair<DateTime, double?>>();
            Beginn = reihe.Count > 0 ? reihe.Min(p => p.Key) : DateTime.MinValue;
            Ende = reihe.Count > 0 ? reihe.Max(p => p.Key) : DateTime.MinValue;
            var werte = reihe.Where(p => p.Value.HasValue).Select(p => p.Value.Value).ToList();
            Minimum = werte.Count > 0 ? werte.Min() : (double?)null;
            Maximum = werte.Count > 0 ? werte.Max() : (double?)null;
        }

        public void SetModified()
        {
            IsModified = true;
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public string Element { get; set; }

        public ElementDO ElementRef { get; set; }
    }

    /// <summary>A rain series.</summary>
    public class RegenreiheDO : ZeitreiheDO
    {

        public string Regenschreiber { get; set; }

        /// <summary>The rain values: the series of the rain series.</summary>
        public List<EvdaniaKeyValuePair<DateTime, double?>> Niederschlag
        {
            get { return Datenreihe; }
            set { Datenreihe = value; }
        }

        public bool? Modellregen { get; set; }

        public string Datengrundlage { get; set; }

        public string Methode { get; set; }

        public int? Dauerstufe { get; set; }

        public double? Wiederkehrzeit { get; set; }

        public string Station { get; set; }
    }

    /// <summary>Measured data, taken at a network element (by reference or by name).</summary>
    public class MessdatenDO : ZeitreiheDO
    {
        public bool MessdatenSteuernElement { get; set; }
    }
}
