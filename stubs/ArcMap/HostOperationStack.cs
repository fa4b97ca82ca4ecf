// Stands in for the host's undo/redo stack (ArcMap's OperationStack: IOperationStack).
using System.Collections.Generic;
using ESRI.ArcGIS.SystemUI;

namespace ArcMap
{
    public class HostOperationStack : IOperationStack
    {
        private readonly List<IOperation> m_operations = new List<IOperation>();
        private int m_done;

        public int Count => m_operations.Count;

        /// <summary>Does the operation and puts it on the stack; operations undone before are dropped.</summary>
        public void Do(IOperation operation)
        {
            operation.Do();
            m_operations.RemoveRange(m_done, m_operations.Count - m_done);
            m_operations.Add(operation);
            m_done = m_operations.Count;
        }

        public void Undo()
        {
            if (m_done == 0 || !m_operations[m_done - 1].CanUndo) return;
            m_operations[--m_done].Undo();
        }

        public void Redo()
        {
            if (m_done == m_operations.Count || !m_operations[m_done].CanRedo) return;
            m_operations[m_done++].Redo();
        }

        public void Reset()
        {
            m_operations.Clear();
            m_done = 0;
        }
    }
}
