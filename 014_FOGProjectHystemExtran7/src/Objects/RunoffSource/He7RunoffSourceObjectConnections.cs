/*
 * Tracks a runoff source object's connection assignment and redraws it on the map around a save.
 * Subclasses read the assignment as currently stored. OnObjectSaving returns a session that
 * records the stored key before the save. Calling OnObjectSaved on that session after the save
 * rereads the assignment and redraws it. If the key changed, the drawing under the old key is
 * cleared first.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Connection;
using System;

namespace FOG.Project.HystemExtran7.Objects.RunoffSource
{
    internal abstract class He7RunoffSourceObjectConnections
    {
        /// <summary>
        /// Reads the assignment from current object data. It is called on reset and again after
        /// each save.
        /// </summary>
        protected abstract IHe7SingleRunoffAreaAssignment ReadFactualAssignment();

        protected He7RunoffSourceObjectConnections(IFogStructure structure, IFogObject fogObject)
        {
            if (structure == null)
                throw new ArgumentNullException(nameof(structure));
            if (fogObject == null)
                throw new ArgumentNullException(nameof(fogObject));

            Structure = structure;

            Object = fogObject;
        }

        public IFogStructure Structure { get; }

        public IFogObject Object { get; }

        /// <summary>
        /// Last assignment read by ResetToOriginalValue. Saving sessions do not update it.
        /// </summary>
        protected IHe7SingleRunoffAreaAssignment Assignment
        {
            get;
            private set;
        }

        public void ResetToOriginalValue()
        {
            Assignment = ReadFactualAssignment();
        }

        /// <summary>
        /// Example: key saved as "A2" where "A1" was stored before: the drawing for "A1" is
        /// cleared, then "A2" is drawn. If the key is unchanged, it is only redrawn.
        /// </summary>
        private void UpdateAssignmentVisualization(IHe7SingleRunoffAreaAssignment newAssignment, string previousId)
        {
            if (previousId != Object.ID)
            {
                CleanAssignmentVisualization(previousId);
            }

            VisualizeAssignment(newAssignment);
        }

        private void VisualizeAssignment(IFogSingleConnectionRunoffAreaAssignment assignment)
        {
            var visualizer = new SingleAssignmentVisualizationSynchronizer(Structure);

            var runoffSource = new SingleAssignmentVisualizationSynchronizer.RunoffSource
            {
                Name = new FOG.Project.Objects.Row.FogRowName(Structure[Object.Group.GroupName], Object.ID)
            };

            visualizer.VisualizeAssignment(runoffSource, assignment);
        }

        private void CleanAssignmentVisualization(string id)
        {
            var visualizer = new SingleAssignmentVisualizationSynchronizer(Structure);

            var runoffSource = new SingleAssignmentVisualizationSynchronizer.RunoffSource
            {
                Name = new FOG.Project.Objects.Row.FogRowName(Structure[Object.Group.GroupName], id)
            };

            // Clearing draws a new assignment built from the old ID alone, under the old row name.
            visualizer.VisualizeAssignment(
                runoffSource,
                new HystemExtran7.Catchment.Assign.He7SingleRunoffAreaAssignment(id));
        }

        /// <summary>
        /// Must be called before the base save writes the key. OnObjectSaved on the returned
        /// session must follow it.
        /// </summary>
        public ObjectSavingSession OnObjectSaving()
        {
            var session = new ObjectSavingSession(this);

            session.OnObjectSaving();

            return session;
        }

        /// <summary>
        /// Holds what is needed between the saving and saved callbacks: the key value stored before
        /// the save; the assignment is read after it, under the saved key.
        /// </summary>
        public class ObjectSavingSession
        {
            private readonly He7RunoffSourceObjectConnections m_connections;
            private string m_previousId;
            private IHe7SingleRunoffAreaAssignment m_newAssignment;

            public ObjectSavingSession(He7RunoffSourceObjectConnections connections)
            {
                m_connections = connections;
            }

            private IFogObject Object
            {
                get { return m_connections.Object; }
            }

            public void OnObjectSaving()
            {
                // The stored value is the key as it was before this save. It is compared later
                // with the saved ID.
                m_previousId = (string)Object.GetStoredValue(Object.Group.KeyField);
            }

            public void OnObjectSaved()
            {
                // Read after the save, so the assignment shown matches what was stored.
                m_newAssignment = m_connections.ReadFactualAssignment();

                m_connections.UpdateAssignmentVisualization(m_newAssignment, m_previousId);
            }
        }
    }
}
