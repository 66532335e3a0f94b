/*
 * Abstract unit of background work for an async component. Subclasses implement GetData, DoWork,
 * SetData and Duplicate. DoWork receives a progress callback and a Done callback that is handed
 * the worker. The worker collects runtime messages in Messages rather than posting them to the
 * component directly. An Error-level Grasshopper message sets the Error flag. A CancellationToken
 * can be assigned for stopping the work. The owning component is held only through a weak
 * reference.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Quadaria.GHopper.Utilities.UIWidgets {
    public abstract class WorkerInstance {
        public enum MessageLevel {
            Warning,
            Error,
            Remark
        };

        /// <summary>
        /// Entries keep the order in which they were added, each pairing a level with its text.
        /// </summary>
        public List<Tuple<MessageLevel, string>> Messages { get; private set; } = new List<Tuple<MessageLevel, string>>();

        public CancellationToken CancellationToken {
            get;
            set;
        }
        /// <summary>
        /// Weak reference, so a worker does not keep its component alive after the component is
        /// removed.
        /// </summary>
        private WeakReference<GH_Component> _parent;

        /// <summary>
        /// Id is used to distinguish Postback handlers when multiple workers are running on 
        /// the same component
        /// </summary>
        public string Id {
            get;
            set;
        }

        /// <summary>
        /// Set Error to true if worker failed. This avoids solution caching.
        /// </summary>
        public bool Error {
            get;
            set;
        }

        public GH_Component Parent {
            get
            {
                // Returns null both when no parent was set and when the component has already been
                // garbage-collected.
                if (_parent == null)
                    return null;
                GH_Component ret;
                if (!_parent.TryGetTarget(out ret))
                    return null;
                return ret;
            }
            set
            {
                // Assigning null clears the reference instead of wrapping a null target.
                _parent = value == null ? null : new WeakReference<GH_Component>(value);
            }
        }

        public abstract WorkerInstance Duplicate();
        public abstract void DoWork(Action<string, double> ReportProgress, Action<WorkerInstance> Done);
        public abstract void SetData(IGH_DataAccess DA);
        public abstract void GetData(IGH_DataAccess DA, GH_ComponentParamServer Params);

        protected WorkerInstance(GH_Component _parent) {
            Parent = _parent;
        }
        /// <summary>
        /// Maps Grasshopper message levels to MessageLevel. Only Error, Warning and Remark are
        /// handled; any other level, such as Blank, throws NotImplementedException.
        /// </summary>
        public void AddRuntimeMessage(GH_RuntimeMessageLevel messageLevel, String message) {
            switch (messageLevel) {
                case GH_RuntimeMessageLevel.Error:
                    Messages.Add(new Tuple<MessageLevel, string>(MessageLevel.Error, message));
                    Error = true;
                    break;
                case GH_RuntimeMessageLevel.Warning:
                    Messages.Add(new Tuple<MessageLevel, string>(MessageLevel.Warning, message));
                    break;
                case GH_RuntimeMessageLevel.Remark:
                    Messages.Add(new Tuple<MessageLevel, string>(MessageLevel.Remark, message));
                    break;
                default:
                    throw new NotImplementedException("Message level not implemented");
            }
        }

        /// <summary>
        /// Records the message as given. This overload does not touch Error, even for
        /// MessageLevel.Error.
        /// </summary>
        public void AddRuntimeMessage(MessageLevel messageLevel, String message) {
            Messages.Add(new Tuple<MessageLevel, string>(messageLevel, message));
        }
    }
}
