using FOG.Interfaces;

namespace FOG.Project.Network.Construction
{
    /// <summary>
    /// this naming strategy generates new identifier just adding
    /// sufix to the old one.
    /// </summary>
    public class FogSimpleNamingStrategy : FogNamingStrategy
    {
        public override string GetNextUniqueId(string originalId)
        {
            // An ID that is not taken yet is kept unchanged and consumes no suffix.
            if (!ExistingIds.Contains(originalId))
                return originalId;
            string newId = base.GetNextUniqueId(originalId);
            // Resetting means the next clash starts searching from _1 again. Because used IDs stay
            // in the set, the result is still unique.
            ResetGenerator();
            return newId;
        }
    }
}
