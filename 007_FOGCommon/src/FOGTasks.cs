/*
 * Holds the FogTask children of a task, keyed by ID. FogTask serializes this class as its SUBTASKS
 * element, with each child written as a TASK element. AddTask accepts only the concrete FogTask
 * and skips an ID already present, so lookups by ID find the first and normally only match.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;
using System.Xml.Serialization;

namespace FOG.Common
{
    [Serializable]
    public sealed class FOGTasks : IFOGTasks
    {
        public FOGTasks()
        {
            Tasks = new List<FogTask>();
        }


        #region IFOGTasks Members

        [XmlIgnore]
        public int Count
        {
            get { return Tasks.Count; }
        }

        public void Clear()
        {
            Tasks.Clear();
        }

        public IFogTask GetTask(int Index)
        {
            try
            {
                // An out-of-range index returns null instead of throwing.
                return Tasks[Index];
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool Contains(string NameID)
        {
            try
            {
                foreach (FogTask task in Tasks)
                {
                    if (task.ID == NameID)
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        public IFogTask GetTaskByID(string TaskID)
        {
            try
            {
                foreach (IFogTask task in Tasks)
                {
                    if (task.ID == TaskID)
                    {
                        return task;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged, and the method then falls through to return null.
                Evdania.Logger.Logger.Log.Error(ex.ToString());
            }
            return null;
        }

        public void AddTask(IFogTask task)
        {
            FogTask fogTask = task as FogTask;
            if (fogTask == null)
            {
                // A null task also ends up here, because the as-cast yields null.
                throw new ArgumentOutOfRangeException("task", "FogTask is expected");
            }

            // A repeated ID is ignored with no error and no return value.
            if (!Contains(fogTask.ID))
            {
                Tasks.Add(fogTask);
            }
        }

        #endregion

        [XmlElement(typeof(FogTask), ElementName = "TASK")]
        public List<FogTask> Tasks { get; set; }
    }


}
