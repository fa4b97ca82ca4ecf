/*
 * Holds the registered control event interpreters both in registration order and by name, and
 * picks the one that handles a given control. Lookup tries interpreters in the order they were
 * added, so specific ones must be added before catch-all ones. The winner's name is then cached
 * per control type in a static map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JetBrains.Annotations;

namespace FOG.Project.Objects.ObjectControl.Events
{
    internal class ControlEventInterpreterCollection : IEnumerable<IControlEventInterpreter>
    {
        private readonly List<IControlEventInterpreter>
            m_controlInterpretors = new List<IControlEventInterpreter>();

        private readonly Dictionary<string, IControlEventInterpreter> m_controlInterpretorsByName =
            new Dictionary<string, IControlEventInterpreter>();

        /// <summary>
        /// Static, so this type-to-name cache outlives Clear and is shared by every collection; a
        /// cached name missing from this instance's name map makes the indexed lookup in
        /// FirstOrDefaultInterpretorForControl throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<Type, string>
            CachedInterpretorNameByControlType =
                new Dictionary<Type, string>();


        public void Add([NotNull] IControlEventInterpreter interpreter)
        {
            // The name map is filled first, so a duplicate name throws before the list is touched
            // and both stores stay in step.
            m_controlInterpretorsByName.Add(interpreter.Name, interpreter);
            m_controlInterpretors.Add(interpreter);
        }

        public void AddRange(params IControlEventInterpreter[] interpreters)
        {
            foreach (var interpreter in interpreters)
            {
                Add(interpreter);
            }
        }

        [CanBeNull]
        public IControlEventInterpreter FirstOrDefaultInterpretorForControl([NotNull] Control control)
        {
            if (control == null)
            {
                throw new ArgumentNullException(nameof(control));
            }

            var type = control.GetType();
            if (CachedInterpretorNameByControlType.TryGetValue(type, out var interpretorName))
            {
                return m_controlInterpretorsByName[interpretorName];
            }

            // On a cache miss the first interpreter in registration order whose CanHandle accepts
            // the control wins; a null result is not cached, so unmatched types are searched again
            // on each call.
            var foundInterpretor = m_controlInterpretors.FirstOrDefault(i => i.CanHandle(control));
            if (foundInterpretor != null)
            {
                CachedInterpretorNameByControlType[type] = foundInterpretor.Name;
            }

            return foundInterpretor;
        }

        public IEnumerator<IControlEventInterpreter> GetEnumerator()
        {
            return m_controlInterpretors.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Clear()
        {
            m_controlInterpretors.Clear();
            m_controlInterpretorsByName.Clear();
        }

        public void SetIgnoreAllChangeEvents()
        {
            foreach (var interpreter in m_controlInterpretors)
            {
                interpreter.IgnoreAllChangeEvents = true;
            }
        }

        public void ListenToAllChangeEvents()
        {
            foreach (var interpreter in m_controlInterpretors)
            {
                interpreter.IgnoreAllChangeEvents = false;
            }
        }
    }
}
