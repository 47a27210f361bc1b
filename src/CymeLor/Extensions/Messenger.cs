/*
 * Routes in-process messages between objects through one shared instance. Register stores an
 * action under a key made of recipient, local key and optional context, and Unregister removes the
 * entry with those same three values. Send ignores recipient and local key: it picks the stored
 * actions whose context matches and whose delegate is an Action<T> for the message type, then
 * calls each one synchronously on the sending thread. Registrations sit in a static dictionary and
 * stay until they are unregistered.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;


namespace CymeLor.Extensions
{
    public class Messenger
    {
        private static readonly object CreationLock = new object();
        private static Messenger _instance;
        public static Messenger Default
        {
            get
            {
                // Created lazily on first use; the second null check inside the lock stops two
                // threads that both saw null from creating two instances.
                if (_instance == null)
                {
                    lock (CreationLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new Messenger();
                        }
                    }
                }

                return _instance;
            }
        }

        private Messenger() { }

        private static readonly ConcurrentDictionary<MessengerKey, object> Dictionary = new ConcurrentDictionary<MessengerKey, object>();

        public void Register<T>(object recipient, Action<T> action, string localKey)
        {
            Register(recipient, action, localKey, null);
        }

        public void Register<T>(object recipient, Action<T> action, string localKey, object context)
        {
            var key = new MessengerKey(recipient, context, localKey);
            // TryAdd keeps the first action for an equal key, so registering again with the same
            // recipient, local key and context is ignored and does not replace it.
            Dictionary.TryAdd(key, action);
        }

        public void Unregister(object recipient, string localKey)
        {
            Unregister(recipient, localKey, null);
        }

        public void Unregister(object recipient, string localKey, object context)
        {
            object o;
            var key = new MessengerKey(recipient, context, localKey);
            // Removing a key that was never registered does nothing.
            Dictionary.TryRemove(key, out o);
        }

        public void Send<T>(T message)
        {
            Send(message, null);
        }

        public void Send<T>(T message, object context)
        {
            // A null context matches only entries registered without one; a non-null context is
            // compared with Equals.
            var results =
                Dictionary.Where(r =>
                    context == null ? r.Key.Context == null : r.Key.Context != null && r.Key.Context.Equals(context));
            // OfType filters by delegate type, so Send("x") reaches actions registered through
            // Register<string> but not those registered through Register<int>; the call order
            // follows dictionary enumeration, which is not guaranteed.
            foreach (var action in results.Select(x=>x.Value).OfType<Action<T>>())
            {
                action(message);
            }

        }

        protected class MessengerKey
        {
            public object Recipient { get; private set; }
            public object Context { get; private set; }
            public string LocalKey { get; private set; }

            public MessengerKey(object recipient, object context, string key)
            {
                Recipient = recipient;
                Context = context;
                LocalKey = key;
            }

            protected bool Equals(MessengerKey other)
            {
                return Equals(Recipient, other.Recipient) && Equals(Context, other.Context) && Equals(LocalKey, other.LocalKey);
            }

            public override bool Equals(object obj)
            {
                if (ReferenceEquals(null, obj)) return false;
                if (ReferenceEquals(this, obj)) return true;
                // The exact type check keeps a key of a subclass from equaling a base key.
                if (obj.GetType() != this.GetType()) return false;
                return Equals((MessengerKey)obj);
            }

            public override int GetHashCode()
            {
                unchecked
                {
                    // Example: recipient hash 5, null context and local-key hash 2 give (5*397)^0
                    // = 1985, then 1985^2 = 1987; unchecked lets the multiplication wrap on
                    // overflow.
                    int hashCode = (Recipient != null ? Recipient.GetHashCode() : 0);
                    hashCode = (hashCode * 397) ^ (Context != null ? Context.GetHashCode() : 0);
                    hashCode = hashCode ^ (LocalKey != null ? LocalKey.GetHashCode() : 0);
                    return hashCode;
                }
            }
        }
    }
}
