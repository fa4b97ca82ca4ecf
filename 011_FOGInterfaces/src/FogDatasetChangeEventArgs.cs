/*
 * Event data that names the changed dataset; DatasetName stays null until the raiser sets it.
 */
using System;

namespace FOG.Interfaces {
    public class FogDatasetChangeEventArgs : EventArgs {
        public string DatasetName { get; set; }

        public FogDatasetChangeEventArgs() {

        }
    }
}
