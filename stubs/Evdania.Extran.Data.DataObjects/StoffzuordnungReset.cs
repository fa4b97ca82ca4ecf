// Stands in for the maker's library Evdania.Extran.Data.DataObjects (the pollutant reset its sources and areas share).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Rebuilds the pollutant assignments of an object from the pollutants of the model.</summary>
    internal static class StoffzuordnungReset
    {
        internal static void Reset<T>(EvdaniaObjektDO owner, List<T> zuordnung, bool nurFehlende, List<StoffgroesseDO> stoffgroessen,
            Action<T> binden, Func<T> neu) where T : StoffzuordnungDO
        {
            if (!nurFehlende)
            {
                foreach (T alt in zuordnung)
                {
                    owner.EvdaniaSystem?.Delete(alt);
                }
                zuordnung.Clear();
            }
            foreach (StoffgroesseDO stoff in stoffgroessen.Where(s => zuordnung.All(z => z.Stoff != s.Name)))
            {
                T z = neu();
                z.Stoff = stoff.Name;
                z.Konzentration = stoff.Trockenwetterkonzentration;
                z.Name = owner.Name + "_" + stoff.Name;
                binden(z);
                owner.EvdaniaSystem?.Add(z);
                zuordnung.Add(z);
            }
        }
    }
}
