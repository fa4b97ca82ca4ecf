/*
 * Raises DatasetModified with the element name wrapped in FogDatasetChangeEventArgs. The handler
 * is copied to a local first so that an unsubscribe cannot null it between the check and the call.
 */
using FOG.Interfaces;
using System;

namespace FOG.Project.Objects
{
    public class FogDatasetChangeEventsPump : IFogDatasetChangeEventsPump
    {
        public event EventHandler<FogDatasetChangeEventArgs> DatasetModified;

        public void OnDatasetModified(string elementName)
        {
            var handler = this.DatasetModified;
            var e = new FogDatasetChangeEventArgs
            {
                DatasetName = elementName,
            };

            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
