// Stand-in of MvvmCross's Messenger plug-in (called members only), written from the callers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MvvmCross.Plugin.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; }
    }

    public interface IMvxMessenger
    {
        /// <summary>
        /// Delivers each published <typeparamref name="TMessage"/> to <paramref name="deliveryAction"/>
        /// on the publishing thread, for as long as the returned token is kept and not disposed.
        /// </summary>
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage;

        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
    }

    /// <summary>Holds the subscription; Dispose ends it, and so does dropping the token.</summary>
    public sealed class MvxSubscriptionToken : IDisposable
    {
        private readonly Action<MvxSubscriptionToken> _Unsubscribe;

        internal MvxSubscriptionToken(Type messageType, Action<object> deliver, Action<MvxSubscriptionToken> unsubscribe)
        {
            MessageType = messageType;
            Deliver = deliver;
            _Unsubscribe = unsubscribe;
        }

        public Guid Id { get; } = Guid.NewGuid();

        internal Type MessageType { get; }

        internal Action<object> Deliver { get; }

        internal bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (IsDisposed)
                return;

            IsDisposed = true;
            _Unsubscribe(this);
        }
    }

    public class MvxMessengerHub : IMvxMessenger
    {
        private readonly object _SyncRoot = new object();
        private readonly Dictionary<Type, List<WeakReference<MvxSubscriptionToken>>> _Subscriptions =
            new Dictionary<Type, List<WeakReference<MvxSubscriptionToken>>>();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
        {
            var token = new MvxSubscriptionToken(typeof(TMessage), message => deliveryAction((TMessage)message), Unsubscribe);
            lock (_SyncRoot)
            {
                if (!_Subscriptions.TryGetValue(typeof(TMessage), out var tokens))
                    _Subscriptions[typeof(TMessage)] = tokens = new List<WeakReference<MvxSubscriptionToken>>();
                tokens.Add(new WeakReference<MvxSubscriptionToken>(token));
            }

            return token;
        }

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            List<MvxSubscriptionToken> alive;
            lock (_SyncRoot)
            {
                // Subscribers are looked up by the message's runtime type here. MvvmCross looks
                // them up by TMessage and uses the runtime type only when TMessage is MvxMessage
                // itself.
                if (!_Subscriptions.TryGetValue(message.GetType(), out var tokens))
                    return;

                alive = new List<MvxSubscriptionToken>();
                tokens.RemoveAll(reference => !reference.TryGetTarget(out var token) || token.IsDisposed);
                alive.AddRange(tokens.Select(reference => reference.TryGetTarget(out var token) ? token : null).Where(token => token != null));
            }

            foreach (var token in alive.Where(token => !token.IsDisposed))
                token.Deliver(message);
        }

        private void Unsubscribe(MvxSubscriptionToken token)
        {
            lock (_SyncRoot)
            {
                if (_Subscriptions.TryGetValue(token.MessageType, out var tokens))
                    tokens.RemoveAll(reference => !reference.TryGetTarget(out var target) || target == token);
            }
        }
    }
}
