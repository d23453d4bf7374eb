/*
 * Routes incoming messages on duplex session channels so that replies reach the caller waiting for
 * them. wrap inserts CallbackReplyBindingElement into a binding. The element builds a Factory on
 * the client side and a Listener on the service side, and only for IDuplexSessionChannel. Both
 * wrap each inner channel in Channel, which forwards sends and lifecycle calls unchanged. Within
 * one Channel, the service model's loop (TryReceive) and any thread in Request share a read lock,
 * a queue of non-reply messages and a table of pending request ids. Whichever thread holds the
 * lock reads the connection and sorts each message into the table or the queue.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;

namespace WelveVio
{
    /// <summary>
    /// Platform mend for Mono's net.tcp duplex sessions. On the service side a two-way callback (the
    /// server calling a client's iSyraDorCallback and waiting for its answer) reads the answer
    /// straight from the session's connection, while the service's own loop may already be reading
    /// there for the client's next request: the loop takes the answer as a request and the callback
    /// never returns. On the client side answers are handed out in the order calls were made, and
    /// only by the loop that also runs the callbacks, so a callback that calls the server waits for
    /// ever. This element, put in front of the transport on both sides, lets one thread read at a
    /// time, hands each answer to the call that waits for it (by RelatesTo) and everything else to
    /// the channel's loop. On .NET the service model does this itself.
    /// </summary>
    public class CallbackReplyBindingElement : BindingElement
    {
        /// <summary>
        /// Copies the binding's elements into a CustomBinding and inserts this element before the
        /// last one, the transport. Client and server must both wrap their bindings to get this
        /// routing.
        /// </summary>
        public static Binding wrap(Binding binding)
        {
            CustomBinding custom = new CustomBinding(binding);
            custom.Elements.Insert(custom.Elements.Count - 1, new CallbackReplyBindingElement());
            return custom;
        }

        /// <summary>
        /// The element holds no state, so a clone is simply a new instance.
        /// </summary>
        public override BindingElement Clone() { return new CallbackReplyBindingElement(); }

        /// <summary>
        /// Property queries go to the elements below, so the binding reports the transport's
        /// settings.
        /// </summary>
        public override T GetProperty<T>(BindingContext context) { return context.GetInnerProperty<T>(); }

        public override bool CanBuildChannelFactory<TChannel>(BindingContext context)
        {
            // The only channel shape offered is IDuplexSessionChannel, and only when the inner
            // elements can build it too.
            return typeof(TChannel) == typeof(IDuplexSessionChannel) && context.CanBuildInnerChannelFactory<TChannel>();
        }

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            // The inner factory is always built for IDuplexSessionChannel; the cast fits the only
            // TChannel that CanBuildChannelFactory accepts.
            return (IChannelFactory<TChannel>)new Factory(context.BuildInnerChannelFactory<IDuplexSessionChannel>());
        }

        public override bool CanBuildChannelListener<TChannel>(BindingContext context)
        {
            return typeof(TChannel) == typeof(IDuplexSessionChannel) && context.CanBuildInnerChannelListener<TChannel>();
        }

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            return (IChannelListener<TChannel>)new Listener(context.BuildInnerChannelListener<IDuplexSessionChannel>());
        }

        /// <summary>
        /// Client side: every channel the inner factory creates is wrapped in Channel, and open,
        /// close and abort go to the inner factory.
        /// </summary>
        class Factory : ChannelFactoryBase<IDuplexSessionChannel>
        {
            readonly IChannelFactory<IDuplexSessionChannel> inner;

            public Factory(IChannelFactory<IDuplexSessionChannel> inner) { this.inner = inner; }

            /// <summary>
            /// Falls back to the base class's properties when the inner factory returns null.
            /// </summary>
            public override T GetProperty<T>() { return inner.GetProperty<T>() ?? base.GetProperty<T>(); }
            protected override IDuplexSessionChannel OnCreateChannel(EndpointAddress address, Uri via) { return new Channel(this, inner.CreateChannel(address, via)); }
            protected override void OnOpen(TimeSpan timeout) { inner.Open(timeout); }
            protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state) { return inner.BeginOpen(timeout, callback, state); }
            protected override void OnEndOpen(IAsyncResult result) { inner.EndOpen(result); }
            protected override void OnClose(TimeSpan timeout) { base.OnClose(timeout); inner.Close(timeout); }
            protected override void OnAbort() { base.OnAbort(); inner.Abort(); }
        }

        /// <summary>
        /// Service side: accepted channels are wrapped in Channel. A null from the inner listener
        /// is passed on as null instead of being wrapped.
        /// </summary>
        class Listener : ChannelListenerBase<IDuplexSessionChannel>
        {
            readonly IChannelListener<IDuplexSessionChannel> inner;

            public Listener(IChannelListener<IDuplexSessionChannel> inner) { this.inner = inner; }

            IDuplexSessionChannel wrapChannel(IDuplexSessionChannel ch) { return ch == null ? null : new Channel(this, ch); }

            public override Uri Uri { get { return inner.Uri; } }
            public override T GetProperty<T>() { return inner.GetProperty<T>() ?? base.GetProperty<T>(); }
            protected override IDuplexSessionChannel OnAcceptChannel(TimeSpan timeout) { return wrapChannel(inner.AcceptChannel(timeout)); }
            /// <summary>
            /// The begin call goes straight to the inner listener; wrapping happens in
            /// OnEndAcceptChannel, so sync and async accepts both hand out Channel.
            /// </summary>
            protected override IAsyncResult OnBeginAcceptChannel(TimeSpan timeout, AsyncCallback callback, object state) { return inner.BeginAcceptChannel(timeout, callback, state); }
            protected override IDuplexSessionChannel OnEndAcceptChannel(IAsyncResult result) { return wrapChannel(inner.EndAcceptChannel(result)); }
            protected override bool OnWaitForChannel(TimeSpan timeout) { return inner.WaitForChannel(timeout); }
            protected override IAsyncResult OnBeginWaitForChannel(TimeSpan timeout, AsyncCallback callback, object state) { return inner.BeginWaitForChannel(timeout, callback, state); }
            protected override bool OnEndWaitForChannel(IAsyncResult result) { return inner.EndWaitForChannel(result); }
            protected override void OnOpen(TimeSpan timeout) { inner.Open(timeout); }
            protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state) { return inner.BeginOpen(timeout, callback, state); }
            protected override void OnEndOpen(IAsyncResult result) { inner.EndOpen(result); }
            protected override void OnClose(TimeSpan timeout) { inner.Close(timeout); }
            protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state) { return inner.BeginClose(timeout, callback, state); }
            protected override void OnEndClose(IAsyncResult result) { inner.EndClose(result); }
            protected override void OnAbort() { inner.Abort(); }
        }

        /// <summary>The session channel: as IRequestChannel it is what the service model sends its
        /// two-way calls through.</summary>
        class Channel : ChannelBase, IDuplexSessionChannel, IRequestChannel
        {
            /// <summary>
            /// Needed because BeginTryReceive runs TryReceive through delegate BeginInvoke, which
            /// requires a delegate type that declares the out parameter.
            /// </summary>
            delegate bool TryReceiveHandler(TimeSpan timeout, out Message message);

            readonly IDuplexSessionChannel inner;
            /// <summary>
            /// Held by whichever thread is reading from inner: the loop in TryReceive, or a Request
            /// that found the loop idle. Only one thread reads the connection at a time.
            /// </summary>
            readonly object readLock = new object();
            readonly Queue<Message> received = new Queue<Message>(); // used under readLock only
            /// <summary>
            /// Keyed by the MessageId of each pending Request. The value is null while the request
            /// waits and becomes the reply once readOne sees a matching RelatesTo. The dictionary
            /// is also the monitor that Request waits and is pulsed on.
            /// </summary>
            readonly Dictionary<System.Xml.UniqueId, Message> answers = new Dictionary<System.Xml.UniqueId, Message>();
            readonly TryReceiveHandler tryReceive;

            public Channel(ChannelManagerBase manager, IDuplexSessionChannel inner) : base(manager)
            {
                this.inner = inner;
                tryReceive = TryReceive;
                // A fault in the inner channel faults this channel too, so the service model sees
                // the session break.
                inner.Faulted += delegate { Fault(); };
            }

            /// <summary>Reads one message; an answer goes to the call that waits for it, anything else
            /// to the queue the channel's loop takes from. False when the read ended with none (the
            /// session closed or the time ran out). Called under readLock.</summary>
            bool readOne(TimeSpan timeout)
            {
                Message m;
                // A null message reported as received is treated like the session ending.
                if (!inner.TryReceive(timeout, out m) || m == null)
                    return false;
                lock (answers)
                {
                    // A message goes to a Request only if its RelatesTo names a registered id. A
                    // message with no RelatesTo, or one whose id was already removed (for example
                    // after that Request timed out), falls through to the queue.
                    System.Xml.UniqueId id = m.Headers.RelatesTo;
                    if (id != null && answers.ContainsKey(id))
                    {
                        answers[id] = m;
                        // PulseAll wakes every waiting Request; each one rechecks only its own
                        // entry.
                        Monitor.PulseAll(answers);
                        return true;
                    }
                }
                // The caller of readOne already holds readLock, which is the guard for the queue.
                received.Enqueue(m);
                return true;
            }

            /// <summary>
            /// Serves the queue first and reads only when the queue is empty. It loops because a
            /// read that delivers an answer to some Request leaves the queue empty again. Each read
            /// gets the full timeout anew.
            /// </summary>
            public bool TryReceive(TimeSpan timeout, out Message message)
            {
                // readLock is held for the whole wait, so a Request on another thread cannot read
                // meanwhile; it relies on this loop to deliver its answer.
                lock (readLock)
                {
                    while (true)
                    {
                        if (received.Count > 0)
                        {
                            message = received.Dequeue();
                            return true;
                        }
                        if (!readOne(timeout))
                        {
                            message = null;
                            return false;
                        }
                    }
                }
            }

            public Message Request(Message message, TimeSpan timeout)
            {
                // The deadline is fixed once; each read below gets only the time left before it.
                DateTime end = DateTime.UtcNow + timeout;
                System.Xml.UniqueId id = message.Headers.MessageId;
                // The id is registered before sending, so a reply the loop reads right away is
                // recognized as an answer instead of being queued as a request.
                lock (answers)
                    answers[id] = null;
                try
                {
                    inner.Send(message, timeout);
                    while (true)
                    {
                        // Waits up to 50 ms for a pulse, then rechecks. The short wait lets the
                        // thread retry taking readLock once the loop stops reading.
                        lock (answers)
                            if (answers[id] != null || Monitor.Wait(answers, 50) && answers[id] != null)
                                return answers[id];
                        if (DateTime.UtcNow >= end)
                            throw new TimeoutException();
                        // No one else reads while the channel's loop is busy (with this very call).
                        if (Monitor.TryEnter(readLock))
                            try
                            {
                                bool waiting;
                                // Checked again under readLock, because the answer may have
                                // arrived between the wait and taking the lock.
                                lock (answers)
                                    waiting = answers[id] == null;
                                // A failed read means the time ran out or the session closed; both
                                // end the call with TimeoutException. Any message read here that
                                // is not this reply is queued for the loop.
                                if (waiting && !readOne(end - DateTime.UtcNow))
                                    throw new TimeoutException();
                            }
                            finally
                            {
                                Monitor.Exit(readLock);
                            }
                    }
                }
                finally
                {
                    // The entry is removed after success, timeout or a failed send alike, so a
                    // late reply no longer matches and goes to the queue.
                    lock (answers)
                        answers.Remove(id);
                }
            }

            /// <summary>
            /// The overloads without a timeout use the channel's default send timeout.
            /// </summary>
            public Message Request(Message message) { return Request(message, DefaultSendTimeout); }
            public IAsyncResult BeginRequest(Message message, AsyncCallback callback, object state) { return BeginRequest(message, DefaultSendTimeout, callback, state); }
            /// <summary>
            /// Runs the blocking Request on a thread-pool thread via delegate BeginInvoke.
            /// EndRequest recovers that delegate from the AsyncResult to collect the reply or
            /// rethrow its exception.
            /// </summary>
            public IAsyncResult BeginRequest(Message message, TimeSpan timeout, AsyncCallback callback, object state) { return new Func<Message, TimeSpan, Message>(Request).BeginInvoke(message, timeout, callback, state); }
            public Message EndRequest(IAsyncResult result) { return ((Func<Message, TimeSpan, Message>)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate).EndInvoke(result); }

            /// <summary>
            /// The out value is discarded here; EndTryReceive collects it through EndInvoke.
            /// </summary>
            public IAsyncResult BeginTryReceive(TimeSpan timeout, AsyncCallback callback, object state) { return tryReceive.BeginInvoke(timeout, out _, callback, state); }
            public bool EndTryReceive(IAsyncResult result, out Message message) { return tryReceive.EndInvoke(out message, result); }
            public Message Receive(TimeSpan timeout)
            {
                Message m;
                // A false TryReceive, from a timeout or the end of the session, becomes
                // TimeoutException.
                if (!TryReceive(timeout, out m))
                    throw new TimeoutException();
                return m;
            }
            public Message Receive() { return Receive(DefaultReceiveTimeout); }
            /// <summary>
            /// Receive's begin and end go through the same TryReceive delegate, so they share the
            /// queue and the read lock.
            /// </summary>
            public IAsyncResult BeginReceive(AsyncCallback callback, object state) { return BeginTryReceive(DefaultReceiveTimeout, callback, state); }
            public IAsyncResult BeginReceive(TimeSpan timeout, AsyncCallback callback, object state) { return BeginTryReceive(timeout, callback, state); }
            public Message EndReceive(IAsyncResult result)
            {
                Message m;
                if (!EndTryReceive(result, out m))
                    throw new TimeoutException();
                return m;
            }
            /// <summary>
            /// Looks at the inner channel only, not at messages already moved into received.
            /// </summary>
            public bool WaitForMessage(TimeSpan timeout) { return inner.WaitForMessage(timeout); }
            public IAsyncResult BeginWaitForMessage(TimeSpan timeout, AsyncCallback callback, object state) { return inner.BeginWaitForMessage(timeout, callback, state); }
            public bool EndWaitForMessage(IAsyncResult result) { return inner.EndWaitForMessage(result); }

            /// <summary>
            /// Sends pass straight through; only reading is coordinated.
            /// </summary>
            public void Send(Message message) { inner.Send(message); }
            public void Send(Message message, TimeSpan timeout) { inner.Send(message, timeout); }
            public IAsyncResult BeginSend(Message message, AsyncCallback callback, object state) { return inner.BeginSend(message, callback, state); }
            public IAsyncResult BeginSend(Message message, TimeSpan timeout, AsyncCallback callback, object state) { return inner.BeginSend(message, timeout, callback, state); }
            public void EndSend(IAsyncResult result) { inner.EndSend(result); }

            public EndpointAddress LocalAddress { get { return inner.LocalAddress; } }
            public EndpointAddress RemoteAddress { get { return inner.RemoteAddress; } }
            public Uri Via { get { return inner.Via; } }
            public IDuplexSession Session { get { return inner.Session; } }
            public override T GetProperty<T>() { return inner.GetProperty<T>(); }

            /// <summary>
            /// Open, close and abort are forwarded, so this channel follows the inner channel's
            /// lifecycle.
            /// </summary>
            protected override void OnOpen(TimeSpan timeout) { inner.Open(timeout); }
            protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state) { return inner.BeginOpen(timeout, callback, state); }
            protected override void OnEndOpen(IAsyncResult result) { inner.EndOpen(result); }
            protected override void OnClose(TimeSpan timeout) { inner.Close(timeout); }
            protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state) { return inner.BeginClose(timeout, callback, state); }
            protected override void OnEndClose(IAsyncResult result) { inner.EndClose(result); }
            protected override void OnAbort() { inner.Abort(); }
        }
    }
}
