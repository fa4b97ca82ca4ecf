using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;

namespace PelraRo
{
	/// <summary>
	/// Bindable view of the pairs of a time series. The series (Datenreihe) holds all pairs; the
	/// list shows those inside the filter range. Changes made through the list go into the series;
	/// RangeChanged follows every change of the set of times.
	/// </summary>
	public class ZeitreiheBindingList : BindingList<EvdaniaKeyValuePair<DateTime, double?>>
	{
		#region Fields
		protected ZeitreiheDO m_Zeitreihe;
		/// <summary>
		/// Interval in minutes. New entries are placed this far from their neighbour (5 minutes
		/// while it is 0).
		/// </summary>
		protected int m_Intervall;
		private bool m_Filtering;
		private bool m_Import;
		#endregion

		#region Constructors
		public ZeitreiheBindingList(ZeitreiheDO zeitreihe)
		{
			m_Zeitreihe = zeitreihe;
			if (m_Zeitreihe.Datenreihe == null)
			{
				m_Zeitreihe.Datenreihe = new List<EvdaniaKeyValuePair<DateTime, double?>>();
			}
			FilterBegin = DateTime.MinValue;
			FilterEnd = DateTime.MinValue;
			Fill();
		}
		#endregion

		#region Events
		public event EventHandler RangeChanged;
		#endregion

		#region Properties
		/// <summary>
		/// Lower bound of the filter; DateTime.MinValue when unset.
		/// </summary>
		public DateTime FilterBegin { get; private set; }

		/// <summary>
		/// Upper bound of the filter; DateTime.MinValue when unset.
		/// </summary>
		public DateTime FilterEnd { get; private set; }

		public bool IsFiltered
		{
			get { return FilterBegin != DateTime.MinValue || FilterEnd != DateTime.MinValue; }
		}

		/// <summary>
		/// Number of pairs in the series, shown or not.
		/// </summary>
		public int UnfilterdCount
		{
			get { return m_Zeitreihe.Datenreihe.Count; }
		}
		#endregion

		#region Methods
		public DateTime GetMinDate()
		{
			return UnfilterdCount > 0 ? m_Zeitreihe.Datenreihe.Min(p => p.Key) : DateTime.MinValue;
		}

		public DateTime GetMaxDate()
		{
			return UnfilterdCount > 0 ? m_Zeitreihe.Datenreihe.Max(p => p.Key) : DateTime.MinValue;
		}

		/// <summary>
		/// Shows only the pairs from von to bis, both included; a bound of DateTime.MinValue is open,
		/// two such bounds clear the filter.
		/// </summary>
		public void SetFilter(DateTime von, DateTime bis)
		{
			FilterBegin = von;
			FilterEnd = bis;
			Fill();
		}

		public void ClearFilter()
		{
			SetFilter(DateTime.MinValue, DateTime.MinValue);
		}

		/// <summary>
		/// Whether a time may be added: here only when the series has no pair at that time yet.
		/// </summary>
		public virtual bool Test(DateTime dt)
		{
			return !m_Zeitreihe.Datenreihe.Any(p => p.Key == dt);
		}

		public virtual string TestFaildMessage(DateTime time)
		{
			return string.Format("Zeitpunkt {0} ist bereits vorhanden.", time);
		}

		/// <summary>
		/// From here to EndImport the list raises no change events; EndImport reports all at once.
		/// </summary>
		public void BeginImport()
		{
			m_Import = true;
			RaiseListChangedEvents = false;
		}

		public void EndImport()
		{
			m_Import = false;
			RaiseListChangedEvents = true;
			ResetBindings();
			OnRangeChanged();
		}

		public void AddNew(DateTime time, double? value)
		{
			Add(new EvdaniaKeyValuePair<DateTime, double?>(time, value));
		}

		/// <summary>
		/// Adds an empty value one interval after the last time (at today's start in an empty series).
		/// </summary>
		public void AppendNew()
		{
			DateTime time = UnfilterdCount > 0 ? GetMaxDate().Add(Schritt) : DateTime.Today;
			AddNew(time, null);
		}

		/// <summary>
		/// Inserts an empty value one interval before the first time (at today's start in an empty series).
		/// </summary>
		public void InsertNew()
		{
			DateTime time = UnfilterdCount > 0 ? GetMinDate().Subtract(Schritt) : DateTime.Today;
			Insert(0, new EvdaniaKeyValuePair<DateTime, double?>(time, null));
		}

		/// <summary>
		/// Removes the shown rows with these indices.
		/// </summary>
		public void RemoveRange(HashSet<int> indices)
		{
			foreach (int index in indices.Where(i => i >= 0 && i < Count).OrderByDescending(i => i))
			{
				RemoveAt(index);
			}
		}

		/// <summary>
		/// Removes these pairs; null entries are skipped.
		/// </summary>
		public void RemoveValues(HashSet<EvdaniaKeyValuePair<DateTime, double?>> values)
		{
			foreach (var value in values.Where(v => v != null))
			{
				Remove(value);
			}
		}

		private TimeSpan Schritt
		{
			get { return TimeSpan.FromMinutes(m_Intervall > 0 ? m_Intervall : 5); }
		}

		private bool Passt(DateTime time)
		{
			return (FilterBegin == DateTime.MinValue || time >= FilterBegin) && (FilterEnd == DateTime.MinValue || time <= FilterEnd);
		}

		private void Fill()
		{
			m_Filtering = true;
			bool raise = RaiseListChangedEvents;
			RaiseListChangedEvents = false;
			ClearItems();
			foreach (var pair in m_Zeitreihe.Datenreihe.Where(p => Passt(p.Key)))
			{
				base.InsertItem(Count, pair);
			}
			RaiseListChangedEvents = raise;
			m_Filtering = false;
			ResetBindings();
		}

		private void OnRangeChanged()
		{
			if (!m_Import)
			{
				RangeChanged?.Invoke(this, EventArgs.Empty);
			}
		}
		#endregion

		#region BindingList
		protected override void InsertItem(int index, EvdaniaKeyValuePair<DateTime, double?> item)
		{
			if (!m_Filtering)
			{
				// A pair inserted before a shown pair goes before it in the series too; otherwise
				// it goes to the end.
				int pos = index < Count ? m_Zeitreihe.Datenreihe.IndexOf(this[index]) : m_Zeitreihe.Datenreihe.Count;
				m_Zeitreihe.Datenreihe.Insert(pos < 0 ? m_Zeitreihe.Datenreihe.Count : pos, item);
			}
			base.InsertItem(index, item);
			if (!m_Filtering)
			{
				OnRangeChanged();
			}
		}

		protected override void RemoveItem(int index)
		{
			if (!m_Filtering)
			{
				m_Zeitreihe.Datenreihe.Remove(this[index]);
			}
			base.RemoveItem(index);
			if (!m_Filtering)
			{
				OnRangeChanged();
			}
		}

		protected override void SetItem(int index, EvdaniaKeyValuePair<DateTime, double?> item)
		{
			if (!m_Filtering)
			{
				int pos = m_Zeitreihe.Datenreihe.IndexOf(this[index]);
				if (pos >= 0)
				{
					m_Zeitreihe.Datenreihe[pos] = item;
				}
			}
			base.SetItem(index, item);
		}

		/// <summary>
		/// Clear empties the whole series, shown or not, and drops the filter.
		/// </summary>
		protected override void ClearItems()
		{
			if (!m_Filtering)
			{
				m_Zeitreihe.Datenreihe.Clear();
				FilterBegin = DateTime.MinValue;
				FilterEnd = DateTime.MinValue;
			}
			base.ClearItems();
			if (!m_Filtering)
			{
				OnRangeChanged();
			}
		}

		protected override object AddNewCore()
		{
			var item = new EvdaniaKeyValuePair<DateTime, double?>(UnfilterdCount > 0 ? GetMaxDate().Add(Schritt) : DateTime.Today, null);
			Add(item);
			return item;
		}
		#endregion
	}
}
