/*
 * Overrides the base binding so that the first manhole of the created run takes StartLevel and the
 * last takes EndLevel. Every manhole in between uses its bottom level, whatever
 * TopManholePipeBinding says. Prepare must run first to record the manhole count.
 */
using FOG.Interfaces;
using System.Collections.Generic;

namespace FOG.Project.Network
{
    public class NetworkStartEndRedefiningExistingPipeBindingCalculator : NetworkExistingPipeBindingCalculator
    {
        /// <summary>
        /// Уровень начального колодца
        /// </summary>
        public double StartLevel { get; set; }
        /// <summary>
        /// Уровень конечного колодца
        /// </summary>
        public double EndLevel { get; set; }
        
        private int ManholesCount {get;set;}

        public override void Prepare(IList<IManholeToCreate> manholes)
        {
            ManholesCount = manholes.Count;
        }

        public override ILevelInManhole GetPipeBindingAtManhole(IManholeLevels manholeLevels, int manholeIndex)
        {
            if (manholeIndex == 0)
                return new LevelInManhole() { Level = StartLevel };
            // The index-0 check comes first, so a run of one manhole gets StartLevel.
            if (manholeIndex == ManholesCount - 1)
                return new LevelInManhole() { Level = EndLevel };
            return new LevelInManhole() { Level = manholeLevels.BottomLevel };
        }
    }
}
