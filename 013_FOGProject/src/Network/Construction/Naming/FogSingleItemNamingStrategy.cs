/*
 * Returns originalId unchanged when it is not in ExistingIds. Otherwise it takes a generated id
 * that differs from it and resets the generator, so each call starts fresh.
 */
namespace FOG.Project.Network.Construction.Naming
{
    public class FogSingleItemNamingStrategy : FogNamingStrategy
    {
        public override string GetNextUniqueId(string originalId)
        {
            if (!ExistingIds.Contains(originalId))
            {
                return originalId;
            }

            var result = GetNextUniqueIdNotEqualToBase(originalId);

            ResetGenerator();

            return result;
        }
    }
}
