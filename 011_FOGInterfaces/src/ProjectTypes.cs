namespace FOG.Interfaces
{
    public enum ProjectTypes
    {
        /// <summary>
        /// Unknown is -1, so the default 0 is not a member.
        /// </summary>
        Unknown = -1,
        HystemExtran7 = 1
    }

}
