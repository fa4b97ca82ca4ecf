/*
 * Settings for a result import: whether to load results at once, and which existing result GUID to
 * use, empty by default.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.Results
{
    public class ResultImportOptions : IResultImportOptions
    {
        public ResultImportOptions()
        {
            this.ExistingResultGuidToUse = String.Empty;
        }
     
        public bool LoadResultsImmediately { get; set; }
        public string ExistingResultGuidToUse { get; set; }
    }
}
