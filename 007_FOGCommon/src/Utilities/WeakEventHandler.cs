/*
 * Subscribes a listener to an event without the subscription keeping the listener alive. The
 * listener is held through a WeakReference, and the handler placed on the event looks it up on
 * each raise. If the listener is still there, the handler forwards the raise to forwarderAction.
 * Once the listener is gone, the handler removes itself by running the stored deregister action.
 * The generic class covers EventHandler<TEventArgs> events and the non-generic class covers plain
 * EventHandler events; both return the handle so callers can also deregister by hand.
 */
using System;
using System.Linq.Expressions;

namespace FOG.Common.Utilities
{
    public static class WeakEventHandler<TEventArgs> where TEventArgs : EventArgs
    {
        public static WeakEventHandler Register<TEventSource, TEventListener>(
                                   TEventSource senderObject,
                                   Action<TEventSource, EventHandler<TEventArgs>> registerEvent,
                                   Action<TEventSource, EventHandler<TEventArgs>> deregisterEvent,
                                   TEventListener listeningObject,
                                   Action<TEventListener, object, TEventArgs> forwarderAction)
            where TEventSource : class
            where TEventListener : class
        {
            // A null sender or listener is refused before the delegates are checked.
            if (senderObject == null) throw new ArgumentNullException(nameof(senderObject));
            if (listeningObject == null) throw new ArgumentNullException(nameof(listeningObject));

            WeakEventHandler.VerifyDelegate(registerEvent, nameof(registerEvent));
            WeakEventHandler.VerifyDelegate(deregisterEvent, nameof(deregisterEvent));
            WeakEventHandler.VerifyDelegate(forwarderAction, nameof(forwarderAction));


            // The handle is built first because the handler closes over it to reach the weak
            // reference and the deregister code.
            var wehandler = new WeakEventHandler(listeningObject);
            var handler = MakeDeregisterCodeAndWeakEventHandler(wehandler, senderObject, deregisterEvent, forwarderAction);
            // Subscribing comes last, after m_deregisterCode is set, so any raise can already
            // deregister.
            registerEvent(senderObject, handler);
            return wehandler;
        }

        private static EventHandler<TEventArgs> MakeDeregisterCodeAndWeakEventHandler<TEventSource, TEventListener>(
            WeakEventHandler weh,
            TEventSource senderObject,
            Action<TEventSource, EventHandler<TEventArgs>> deregisterEvent,
            Action<TEventListener, object, TEventArgs> forwarderAction)
            where TEventSource : class
            where TEventListener : class
        {
            // The lambda captures weh and forwarderAction but not the listener, so the event
            // source reaches the listener only through the weak reference.
            var handler = new EventHandler<TEventArgs>((sender, args) =>
            {
                var callbackTarget = (TEventListener)weh.m_listeningReference.Target;
                if (callbackTarget != null)
                {
                    forwarderAction(callbackTarget, sender, args);
                }
                else
                {
                    // The listener has been collected, so the handler removes itself on this raise
                    // and is not called again.
                    weh.Deregister();
                }
            });

            // The action captures the handler itself, so it removes exactly the delegate that was
            // added; the handle thereby also holds the sender strongly.
            weh.m_deregisterCode = new Action(() =>
            {
                deregisterEvent(senderObject, handler);
            });

            return handler;
        }
    }

    /// <summary>
    /// One weak subscription: holds the listener weakly and knows how to remove its handler.
    /// </summary>
    public sealed class WeakEventHandler
    {
        /// <summary>
        /// Weak reference to the listener; its Target becomes null once the listener is collected.
        /// </summary>
        internal readonly WeakReference m_listeningReference;
        /// <summary>
        /// Set once by Register and cleared by Deregister.
        /// </summary>
        internal Action m_deregisterCode;

        internal WeakEventHandler(object listeningObject)
        {
            m_listeningReference = new WeakReference(listeningObject);
        }

        /// <summary>
        /// Removes the handler from the event; later calls do nothing.
        /// </summary>
        public void Deregister()
        {
            // The field is read and cleared before the call, so a second Deregister, or a raise
            // during deregistration, finds null and does nothing.
            var deregisterCode = m_deregisterCode;
            m_deregisterCode = null;
            if (deregisterCode != null)
            {
                deregisterCode();
            }
        }

        /// <summary>
        /// Subscribes to a plain <see cref="EventHandler"/> event in the same weak way as
        /// <see cref="WeakEventHandler{TEventArgs}.Register{TEventSource,TEventListener}"/>.
        /// </summary>
        public static WeakEventHandler Register<TEventSource, TEventListener>(
                                   TEventSource senderObject,
                                   Action<TEventSource, EventHandler> registerEvent,
                                   Action<TEventSource, EventHandler> deregisterEvent,
                                   TEventListener listeningObject,
                                   Action<TEventListener, object, EventArgs> forwarderAction)
            where TEventSource : class
            where TEventListener : class
        {
            if (senderObject == null) throw new ArgumentNullException(nameof(senderObject));
            if (listeningObject == null) throw new ArgumentNullException(nameof(listeningObject));

            VerifyDelegate(registerEvent, nameof(registerEvent));
            VerifyDelegate(deregisterEvent, nameof(deregisterEvent));
            VerifyDelegate(forwarderAction, nameof(forwarderAction));

            var weh = new WeakEventHandler(listeningObject);
            EventHandler handler = null;
            handler = (sender, args) =>
            {
                var callbackTarget = (TEventListener)weh.m_listeningReference.Target;
                if (callbackTarget != null)
                {
                    forwarderAction(callbackTarget, sender, args);
                }
                else
                {
                    weh.Deregister();
                }
            };
            // Captures the handler that the next line registers, so removal targets the same
            // delegate.
            weh.m_deregisterCode = () => deregisterEvent(senderObject, handler);
            registerEvent(senderObject, handler);
            return weh;
        }

        /// <summary>
        /// A delegate given to Register must not hold an object of its own (such as the listener
        /// through a lambda on "this"), otherwise the subscription would keep that object alive.
        /// Lambdas that capture nothing belong to compiler-generated holders and pass.
        /// </summary>
        internal static void VerifyDelegate(Delegate method, string parameterName)
        {
            if (method == null)
            {
                throw new ArgumentNullException(parameterName);
            }
            // A null Target means a static method, which passes.
            var target = method.Target;
            if (target != null
                && !Attribute.IsDefined(target.GetType(), typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute)))
            {
                throw new ArgumentException("The delegate must not refer to an instance: pass the listener through its parameters.", parameterName);
            }
        }
    }
}
