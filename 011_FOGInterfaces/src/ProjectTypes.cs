namespace FOG.Interfaces
{
    public enum ProjectTypes
    {
        /// <summary>
        /// Unknown is -1, so the default 0 is not a member.
        /// </summary>
        Unknown = -1,
        HystemExtran7 = 1,

        // The one project type the new-project dialog creates.
        Tutti = HystemExtran7,

        // Project types of other engines, which no project of this program has: the callers give
        // them texts, toolbars or branches of their own.
        EpanetDemand = 2,
        EpanetProject = 3,
        Swmm = 4,
        Kos = 5,
        Gvf = 6,
        Traffic = 7,
        Hydrology = 8,
        Drainage = 9,
        FogPlus = 10,
        Optimal = 11,
        Simulation = 12,
        Rastr = 13,
        MugeaProject = 14,
        IV = 15
    }

}
