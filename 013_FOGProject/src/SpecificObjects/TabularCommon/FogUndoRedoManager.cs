/*
 * Keeps undo and redo history as transactions of reversible commands. Running an IDoCommand
 * through Do returns its inverse, which goes on a size-limited undo stack; Commit closes the group
 * with a null separator and stores the group's joined name. Undo and Redo run one group and push
 * whatever each command returns onto the opposite stack, so a group moves back and forth between
 * them. TransactionOccurred reports each commit, undo, redo and rollback. SetSize must build the
 * stacks before any other call, which both constructors do.
 */
using System;
using System.Collections.Generic;
using FOG.Common.ArcGisSystem.Containers;
using FOG.Interfaces;

namespace FOG.Project.SpecificObjects.TabularCommon
{
    /// <summary>
    /// Undo stack in which null entries separate transactions, dropping the oldest transaction once
    /// too many separators build up.
    /// </summary>
    internal sealed class FogCommandsStack : LimitedSizeStack<IDoCommand>
    {
        public FogCommandsStack(int maxSize)
            : base(maxSize)
        {
        }

        public FogCommandsStack(int maxSize, int initialCapacity)
            : base(maxSize, initialCapacity)
        {
        }

        public override void Push(IDoCommand obj)
        {
            if (null == obj)
            {
                // Counting starts at index 1 because Add appends, so index 0 is the oldest entry,
                // the permanent bottom separator.
                int countNull = 0;
                for (int i = 1; i < m_list.Count; i++)
                {
                    var command = m_list[i];
                    if (null == command)
                    {
                        countNull++;
                    }
                }

                // Example: with m_maxSize 2 and list [null, a, null, b, null, c, null], three
                // separators follow index 0, the scan stops at index 2, and [null, a] is removed
                // so the list again starts with a separator. A positive count guarantees the scan
                // finds a null.
                if (countNull > m_maxSize)
                {
                    int index = 1;
                    while (m_list[index] != null)
                    {
                        index++;
                    }

                    m_list.RemoveRange(0, index);
                }
            }

            m_list.Add(obj);
        }
    }

    [Serializable]
    public class TransactionEventArgs : EventArgs
    {
        public TransactionEventArgs(TransactionMode mode)
        {
            Mode = mode;
        }

        public TransactionMode Mode { get; private set; }
    }

    public sealed class FogUndoRedoManager
    {
        /// <summary>
        /// Holds inverse commands with null between transactions; the bottom is a null pushed by
        /// SetSize or Reset, so an empty history has Count 1.
        /// </summary>
        private FogCommandsStack m_stackUndo;
        private Stack<string> m_stackUndoNames;
        private Stack<IDoCommand> m_stackRedo;
        private Stack<string> m_stackRedoNames;
        /// <summary>
        /// Name of the open, uncommitted transaction: its command names joined with " + ".
        /// </summary>
        private string m_currentCommandName;

        [field: NonSerialized]
        public event EventHandler<TransactionEventArgs> TransactionOccurred;

        public FogUndoRedoManager(int sizeStack)
            : this(sizeStack, sizeStack)
        {
        }

        public FogUndoRedoManager(int sizeStack, int initialCapacity)
        {
            SetSize(sizeStack, initialCapacity);
            m_currentCommandName = string.Empty;
        }

        public void Undo()
        {
            // Count 1 means only the bottom separator is left.
            if (m_stackUndo.Count < 2)
            {
                return;
            }

            // A non-null top means commands were done but not committed; those are undone instead
            // of the last committed group, and they have no entry in m_stackUndoNames.
            bool isOpenTransaction = m_stackUndo.Peek() != null;
            if (!isOpenTransaction)
            {
                m_stackUndo.Pop();
            }

            // The null marks the start of this group on the redo stack; the loop below stops at
            // the separator under the group and leaves it in place.
            m_stackRedo.Push(null);
            string undoNames = string.Empty;
            while (m_stackUndo.Peek() != null)
            {
                // Running an inverse returns the command that redoes it; a null result is skipped
                // rather than stopping the undo.
                IDoCommand command = m_stackUndo.Pop().Do();
                if (command == null)
                {
                    continue;
                }

                m_stackRedo.Push(command);
                undoNames += (string.IsNullOrEmpty(undoNames) ? "" : " + ") + command.CommandName;
            }

            m_stackRedoNames.Push(undoNames);

            if (isOpenTransaction)
            {
                m_currentCommandName = string.Empty;
            }
            else
            {
                m_stackUndoNames.Pop();
            }

            OnTransactionOccurred(TransactionMode.CommitUndo);
        }

        public bool CanUndo()
        {
            return m_stackUndo.Count > 1;
        }

        public string UndoCommandName()
        {
            return m_stackUndoNames.Count > 0 ? m_stackUndoNames.Peek() : null;
        }

        public void Redo()
        {
            if (m_stackRedo.Count == 0)
            {
                return;
            }

            // An open transaction first gets a separator so the redone commands form a group of
            // their own.
            if (m_stackUndo.Peek() != null)
            {
                m_stackUndo.Push(null);
            }

            string redoNames = string.Empty;
            while (m_stackRedo.Peek() != null)
            {
                IDoCommand command = m_stackRedo.Pop().Do();
                if (command == null)
                {
                    // Rollback reverses the commands of this group already pushed, back to the
                    // separator.
                    Rollback();
                    return;
                }

                m_stackUndo.Push(command);
                redoNames += (string.IsNullOrEmpty(redoNames) ? "" : " + ") + command.CommandName;
            }

            // Drops the redo separator, then closes the group on the undo stack.
            m_stackRedo.Pop();
            m_stackUndo.Push(null);

            m_stackRedoNames.Pop();
            m_stackUndoNames.Push(redoNames);

            OnTransactionOccurred(TransactionMode.CommitRedo);
        }

        public bool CanRedo()
        {
            return m_stackRedo.Count > 1;
        }

        public string RedoCommandName()
        {
            return m_stackRedoNames.Count > 0 ? m_stackRedoNames.Peek() : null;
        }

        /// <summary>
        /// Returns false when cmd.Do returns null; the whole open transaction is then rolled back,
        /// not only this command.
        /// </summary>
        public bool Do(IDoCommand cmd)
        {
            IDoCommand command = cmd.Do();
            if (command == null)
            {
                Rollback();
                return false;
            }

            m_stackUndo.Push(command);
            m_currentCommandName += (string.IsNullOrEmpty(m_currentCommandName) ? "" : " + ") + command.CommandName;
            // Any new action discards the redo history.
            m_stackRedo.Clear();
            m_stackRedoNames.Clear();

            return true;
        }

        public void Commit()
        {
            // A Commit with nothing done since the last separator does nothing, so empty
            // transactions get no name and raise no event.
            if (m_stackUndo.Peek() != null)
            {
                m_stackUndo.Push(null);
                m_stackUndoNames.Push(m_currentCommandName);
                m_currentCommandName = string.Empty;
                OnTransactionOccurred(TransactionMode.Commit);
            }
        }

        public void Rollback()
        {
            while (m_stackUndo.Peek() != null)
            {
                // Inverses run newest first; their results are discarded, so rolled-back commands
                // cannot be redone.
                m_stackUndo.Pop().Do();
            }

            m_currentCommandName = string.Empty;
            OnTransactionOccurred(TransactionMode.Rollback);
        }

        public void SetSize(int sizeStack)
        {
            SetSize(sizeStack, sizeStack);
        }

        /// <summary>
        /// Replaces every stack and so discards all history; m_currentCommandName keeps its value.
        /// </summary>
        public void SetSize(int sizeStack, int initialCapacity)
        {
            m_stackUndo = new FogCommandsStack(sizeStack, initialCapacity);
            m_stackUndoNames = new Stack<string>(sizeStack);
            // The loops in Undo and Rollback stop at this bottom separator instead of running into
            // an empty stack.
            m_stackUndo.Push(null);
            m_stackRedo = new Stack<IDoCommand>(initialCapacity);
            m_stackRedoNames = new Stack<string>(sizeStack);
        }

        public void Reset()
        {
            m_stackUndo.Clear();
            m_stackUndoNames.Clear();
            m_stackUndo.Push(null);
            m_stackRedo.Clear();
            m_stackRedoNames.Clear();
        }

        private void OnTransactionOccurred(TransactionMode transactionMode)
        {
            // Copying the delegate keeps the null check and the call on the same handler list if a
            // subscriber detaches in between.
            EventHandler<TransactionEventArgs> handler = TransactionOccurred;

            if (handler != null)
            {
                handler(this, new TransactionEventArgs(transactionMode));
            }
        }
    }
}
