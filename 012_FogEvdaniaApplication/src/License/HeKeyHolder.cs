/*
 * Supplies the licensing key by joining two string parts in order and passing the result to the
 * object that applies it.
 */
namespace Fog.Evdania.Application.License
{
    using FOG.Interfaces;

    internal class HeKeyHolder : IKeyholder
    {
        public void ApplyKey(IKeyConcerned keyConcerned)
        {
            string part1 = "<LICENSE_KEY_PART_1>";
            string part2 = "<LICENSE_KEY_PART_2>";
            string key = part1 + part2;
            keyConcerned.ApplyKey(key);
        }
    }
}
