/*
 * Caches the names of pipes, pipe structures, subcatchments, controllers, pipe losses and cross
 * sections in the native model, plus a point with coordinates for each manhole. Each Cache method
 * replaces one or more collections, and every Contains method reads a collection that stays null
 * until its Cache method has run. CacheFullPipesDomain covers pipes, manholes and subcatchments,
 * while CacheStructures covers the structure and controller sets and the pipe losses, so callers
 * of the combined checks need both.
 */
using Evdania.Extran.Data.DataObjects;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Cache
{
    internal sealed class He7NativePipesCache : He7NativeImportCache
    {
        public He7NativePipesCache(IHe7NativeObjectModel objectModel) 
            : base(objectModel) 
        { 
        }

        public Dictionary<string, ManholePoint> DatabaseManholePoints { get; private set; }
        public HashSet<string> DatabasePipeIds { get; private set; }
        public HashSet<string> DatabaseOrificeIds { get; private set; }
        public HashSet<string> DatabaseThrottleIds { get; private set; }
        public HashSet<string> DatabaseWeirIds { get; private set; }
        public HashSet<string> DatabasePumpIds { get; private set; }
        public HashSet<string> DatabaseValveIds { get; private set; }
        public HashSet<string> DatabaseSubcatchmentIds { get; private set; }
        public HashSet<string> DatabaseQControllerIds { get; private set; }
        public HashSet<string> DatabaseHControllerIds { get; private set; }
        public HashSet<string> DatabasePipeLossIds { get; private set; }
        public HashSet<string> SpecialCrossSectionIds { get; private set; }
        public HashSet<string> OpenWaterChannelIds { get; private set; }

        /// <summary>
        /// Requires CachePipes and CacheStructures to have run. Valves are not part of this check,
        /// so an ID known only as a valve gives false.
        /// </summary>
        public bool ContainsPipeOrStructure(string id)
        {
            return ContainsPipe(id) ||
                ContainsOrifice(id) ||
                ContainsThrottle(id) ||
                ContainsWeir(id) ||
                ContainsPump(id);
        }

        /// <summary>
        /// True only for an ID stored as a pipe and under none of the four structure types; for
        /// example, an ID that is both a pipe and a weir gives false.
        /// </summary>
        public bool IsPurePipe(string id)
        {
            return ContainsPipe(id) &&
                !ContainsOrifice(id) &&
                !ContainsThrottle(id) &&
                !ContainsWeir(id) &&
                !ContainsPump(id);
        }

        public bool ContainsPipe(string id)
        {
            return DatabasePipeIds.Contains(id);
        }

        public bool ContainsManhole(string id)
        {
            return DatabaseManholePoints.ContainsKey(id);
        }

        /// <summary>
        /// Throws KeyNotFoundException for a name that is not cached, so check ContainsManhole
        /// first.
        /// </summary>
        public ManholePoint GetManholePoint(string id)
        {
            return DatabaseManholePoints[id];
        }

        public bool ContainsOrifice(string id)
        {
            return DatabaseOrificeIds.Contains(id);
        }

        public bool ContainsThrottle(string id)
        {
            return DatabaseThrottleIds.Contains(id);
        }

        public bool ContainsWeir(string id)
        {
            return DatabaseWeirIds.Contains(id);
        }

        public bool ContainsPump(string id)
        {
            return DatabasePumpIds.Contains(id);
        }

        public bool ContainsValve(string id)
        {
            return DatabaseValveIds.Contains(id);
        }

        public bool ContainsSubcatchment(string id)
        {
            return DatabaseSubcatchmentIds.Contains(id);
        }

        public bool ContainsQController(string id)
        {
            return DatabaseQControllerIds.Contains(id);
        }

        public bool ContainsHController(string id)
        {
            return DatabaseHControllerIds.Contains(id);
        }

        public bool ContainsPipeLoss(string id)
        {
            return DatabasePipeLossIds.Contains(id);
        }

        /// <summary>
        /// Needs CacheFullPipesDomain to have created the set; adding an existing ID has no effect.
        /// </summary>
        public void AddSubcatchment(string id)
        {
            DatabaseSubcatchmentIds.Add(id);
        }

        public void CachePipesAndManholes()
        {
            CachePipes();
            CacheManholes();
        }

        public void CachePipes()
        {
            // Uses GetAllIdsOfExactType rather than GetAllIds, unlike the other sets.
            DatabasePipeIds = Model.GetAllIdsOfExactType<RohrDO>();
        }

        /// <summary>
        /// Rebuilds the dictionary from scratch. When two SchachtDO entries share a name, the first
        /// in the list keeps its point and later ones are skipped.
        /// </summary>
        public void CacheManholes()
        {
            DatabaseManholePoints = new Dictionary<string, ManholePoint>();

            foreach (SchachtDO manhole in Model.GetList<SchachtDO>())
            {
                if (!ContainsManhole(manhole.Name))
                {
                    var manholePoint = new ManholePoint
                    {
                        Id = manhole.Name,
                        X = manhole.XKoordinate,
                        Y = manhole.YKoordinate
                    };
                    DatabaseManholePoints.Add(manholePoint.Id, manholePoint);
                }
            }
        }

        public void CacheFullPipesDomain()
        {
            CachePipesAndManholes();
            DatabaseSubcatchmentIds = Model.GetAllIds<TeileinzugsgebietDO>();
        }

        public void CacheStructures()
        {
            DatabaseOrificeIds = Model.GetAllIds<GrundSeitenauslassDO>();
            DatabasePumpIds = Model.GetAllIds<PumpeDO>();
            DatabaseWeirIds = Model.GetAllIds<WehrDO>();
            DatabaseValveIds = Model.GetAllIds<SchieberDO>();
            DatabaseThrottleIds = Model.GetAllIds<DrosselDO>();
            DatabaseQControllerIds = Model.GetAllIds<QReglerDO>();
            DatabaseHControllerIds = Model.GetAllIds<HReglerDO>();
            CachePipeLosses();
        }

        /// <summary>
        /// Fills the pipe-loss set from the name of every RohrDO in the model, replacing any
        /// earlier set.
        /// </summary>
        public void CachePipeLosses()
        {
            DatabasePipeLossIds = new HashSet<string>();

            foreach (var pipe in Model.GetList<RohrDO>())
            {
                DatabasePipeLossIds.Add(pipe.Name);
            }
        }

        /// <summary>
        /// Fills the sets read through SpecialCrossSectionIds and OpenWaterChannelIds; no Contains
        /// method covers them.
        /// </summary>
        public void CacheCrossSections()
        {
            SpecialCrossSectionIds = Model.GetAllIds<SonderprofilDO>();
            OpenWaterChannelIds = Model.GetAllIds<OffenesSonderprofilDO>();
        }
    }

    /// <summary>
    /// Name and position of one native manhole, as copied by CacheManholes.
    /// </summary>
    internal class ManholePoint
    {
        public double? X { get; set; }
        public double? Y { get; set; }
        public string Id { get; set; }
    }
}
