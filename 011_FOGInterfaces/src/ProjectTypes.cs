namespace FOG.Interfaces
{
    public enum ProjectTypes
    {
        /// <summary>
        /// Unknown is -1, so the default 0 is not a member.
        /// </summary>
        Unknown = -1,
        HystemExtran7 = 1,

        // Other names the callers use for "no or any project type" (the key of texts that hold for every project).
        UNDEFINED = Unknown,
        Undefined = Unknown,
        None = Unknown,
        NONE = Unknown,
        NoProject = Unknown,
        Invalid = Unknown,
        Default = Unknown,
        All = Unknown,
        ALL = Unknown,
        Any = Unknown,
        AllTypes = Unknown,
        ALL_PROJECTS = Unknown,
        FOG_ANY_PROJECT = Unknown,
        Everything = Unknown,
        ptAll = Unknown,
        UniversalProject = Unknown,

        // Other names the callers use for the Hystem-Extran project, the one whose projects hold the 2D model too.
        HYSTEM_EXTRAN = HystemExtran7,
        HystemExtran = HystemExtran7,
        Hystem7 = HystemExtran7,
        Hystem = HystemExtran7,
        Extran = HystemExtran7,
        Hextran = HystemExtran7,
        HE = HystemExtran7,
        He = HystemExtran7,
        HE7 = HystemExtran7,
        Native = HystemExtran7,
        Project = HystemExtran7,
        Test = HystemExtran7,
        HE_Flooding2D = HystemExtran7,
        HeModel2D = HystemExtran7,
        Local2dFlooding = HystemExtran7,
        Model = HystemExtran7,
        // The one project type the new-project dialog creates.
        Tutti = HystemExtran7,

        // Project types of other engines, which no project of this program has.
        EpanetDemand = 2,
        EpanetDemands = EpanetDemand,
        EPANET_DEMAND_NODES = EpanetDemand,
        EpanetProject = 3,
        EPANET = EpanetProject,
        Swmm = 4,
        Kos = 5,
        Gvf = 6,
        RoofProject = 7,
        Traffic = 8,
        Hydrology = 9,
        Drainage = 10,
        SEWER = 11,
        FOG_SEWER_PROJECT = SEWER,
        FogPlus = 12,
        LINED_CHAMBER = 13,
        Areas = 14,
        Optimal = 15,
        Simulation = 16,
        Structure = 17,
        BradatroInstanceName = 18,
        IV = 19,
        NEW = 20,
        NoType_5 = 21,
        DATABASE = 22,
        Rastr = 23,
        DE = 24,
        Hydraulics = 26,
        MugeaProject = 27,
        Szenarienprorgamm = 28
    }

}
