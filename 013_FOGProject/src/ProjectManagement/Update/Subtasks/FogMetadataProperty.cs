/*
 * Holds a metadata property's required, non-null name and an optional value.
 */
using System;

namespace FOG.Project.ProjectManagement.Update.Subtasks {
    public class FogMetadataProperty {

        public FogMetadataProperty(string name) {
            if (name == null) {
                throw new ArgumentNullException("name");
            }

            Name = name;
        }

        public string Name { get; private set; }

        public string Value { get; set; }
    }
}
