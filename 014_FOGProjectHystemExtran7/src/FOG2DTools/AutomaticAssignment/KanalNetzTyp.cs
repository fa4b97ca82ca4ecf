namespace FOG.Project.HystemExtran7.FOG2DTools.AutomaticAssignment
{
    /// <summary>
    /// Sewer network codes of the manholes' NetworkType field, the codes of HeSewerType.
    /// </summary>
    public enum KanalNetzTyp : short
    {
        /// <summary>
        /// Combined sewer network.
        /// </summary>
        MIXED = (short)HeSewerType.Combined,

        /// <summary>
        /// Storm water sewer network.
        /// </summary>
        SW_DRAINAGE = (short)HeSewerType.Storm
    }
}
