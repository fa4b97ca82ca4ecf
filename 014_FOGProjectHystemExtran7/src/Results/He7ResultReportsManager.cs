using System;
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Results
{
    class He7ResultReportsManager : IFogResultReportsManager
    {
        /// <summary>
        /// Callers must expect NotSupportedException; no reports can be selected.
        /// </summary>
        public IList<IFogResultReport> SelectReportsToMake()
        {
            throw new NotSupportedException();
        }       
    }
}
