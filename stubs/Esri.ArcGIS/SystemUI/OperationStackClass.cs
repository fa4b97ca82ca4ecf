// Stands in for the ArcObjects library ESRI.ArcGIS.SystemUI (OperationStackClass).
using System.Collections.Generic;

namespace ESRI.ArcGIS.SystemUI
{
    /// <summary>Done operations that can be undone, and undone ones that can be redone.</summary>
    public class OperationStackClass : IOperationStack
    {
        private readonly List<IOperation> m_done = new List<IOperation>();
        private readonly List<IOperation> m_undone = new List<IOperation>();

        public int Count => m_done.Count;

        /// <summary>Raised after an operation is undone.</summary>
        public event System.Action Undone;

        /// <summary>Raised after an operation is redone.</summary>
        public event System.Action Redone;

        public void Do(IOperation operation)
        {
            operation.Do();
            m_done.Add(operation);
            m_undone.Clear();
        }

        public void Undo()
        {
            if (m_done.Count == 0) return;
            var operation = m_done[m_done.Count - 1];
            if (!operation.CanUndo) return;
            operation.Undo();
            m_done.RemoveAt(m_done.Count - 1);
            m_undone.Add(operation);
            Undone?.Invoke();
        }

        public void Redo()
        {
            if (m_undone.Count == 0) return;
            var operation = m_undone[m_undone.Count - 1];
            if (!operation.CanRedo) return;
            operation.Redo();
            m_undone.RemoveAt(m_undone.Count - 1);
            m_done.Add(operation);
            Redone?.Invoke();
        }

        public void Reset()
        {
            m_done.Clear();
            m_undone.Clear();
        }
    }
}
