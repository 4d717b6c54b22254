// Stand-in for Android.OS.Looper and Handler of Mono.Android: the main thread is one dispatcher
// thread that runs a queue of work items, in order of due time, with a SynchronizationContext so
// that awaits started on it come back to it.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
    public sealed class Looper
    {
        private static readonly object startLock = new object();
        private static Looper mainLooper;

        private readonly object queueLock = new object();
        private readonly PriorityQueue<Item, (long due, long seq)> queue = new PriorityQueue<Item, (long, long)>();
        private long seq;
        private int pendingWork;
        private long lastWorkEnd;

        private sealed class Item
        {
            public Action Action;
            public bool IsTimer;
        }

        private Looper()
        {
            Thread = new Thread(Loop) { Name = "main", IsBackground = true };
        }

        /// <summary>The looper of the main thread, started on first use.</summary>
        public static Looper MainLooper
        {
            get
            {
                lock (startLock)
                {
                    if (mainLooper == null)
                    {
                        mainLooper = new Looper();
                        mainLooper.Thread.Start();
                    }
                    return mainLooper;
                }
            }
        }

        public static Looper MyLooper() => mainLooper != null && Thread.CurrentThread == mainLooper.Thread ? mainLooper : null;

        public Thread Thread { get; }

        public bool IsCurrentThread => Thread.CurrentThread == Thread;

        /// <summary>
        /// Queues an action. Timer items (timers, animation ticks) do not count as pending work for
        /// <see cref="WaitForQuiet"/>.
        /// </summary>
        internal void Enqueue(Action action, long delayMillis, bool isTimer)
        {
            long due = System.Environment.TickCount64 + Math.Max(0, delayMillis);
            lock (queueLock)
            {
                queue.Enqueue(new Item { Action = action, IsTimer = isTimer }, (due, seq++));
                if (!isTimer)
                    pendingWork++;
                Monitor.Pulse(queueLock);
            }
        }

        /// <summary>
        /// Blocks until the queue has run no work other than timer items for <paramref name="quiet"/>,
        /// or until <paramref name="max"/> has passed. True when quiet was reached.
        /// </summary>
        public bool WaitForQuiet(TimeSpan quiet, TimeSpan max)
        {
            long deadline = System.Environment.TickCount64 + (long)max.TotalMilliseconds;
            while (true)
            {
                long now = System.Environment.TickCount64;
                lock (queueLock)
                {
                    if (pendingWork == 0 && now - lastWorkEnd >= quiet.TotalMilliseconds && ThreadPool.PendingWorkItemCount == 0)
                        return true;
                }
                if (now >= deadline)
                    return false;
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Runs an action on the main thread as app work (an input event, a lifecycle call) and waits
        /// until it has run. An exception in it is one the main thread did not catch.
        /// </summary>
        public void Send(Action action)
        {
            if (IsCurrentThread)
            {
                action();
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Enqueue(() =>
                {
                    try { action(); }
                    finally { done.Set(); }
                }, 0, false);
                done.Wait();
            }
        }

        /// <summary>
        /// Runs a function on the main thread for an observer (the screen) and returns its result. It
        /// does not count as app work for <see cref="WaitForQuiet"/>.
        /// </summary>
        public T Observe<T>(Func<T> function)
        {
            if (IsCurrentThread)
                return function();
            T result = default;
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                Enqueue(() =>
                {
                    try { result = function(); }
                    catch (Exception e)
                    {
                        // App code failing while the screen is drawn (a page's OnAppearing) fails
                        // on the main thread: UnhandledExceptionRaiser has it, as on Android;
                        // marked handled, the next frame is drawn, otherwise the process ends.
                        if (!AndroidEnvironment.RaiseThrowable(e))
                            error = ExceptionDispatchInfo.Capture(e);
                        else
                            try { result = function(); }
                            catch (Exception again) { error = ExceptionDispatchInfo.Capture(again); }
                    }
                    finally { done.Set(); }
                }, 0, true);
                done.Wait();
            }
            error?.Throw();
            return result;
        }

        private void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(this));
            while (true)
            {
                Item item;
                lock (queueLock)
                {
                    while (true)
                    {
                        if (queue.TryPeek(out _, out var key))
                        {
                            long wait = key.due - System.Environment.TickCount64;
                            if (wait <= 0)
                                break;
                            Monitor.Wait(queueLock, (int)Math.Min(wait, int.MaxValue));
                        }
                        else
                        {
                            Monitor.Wait(queueLock);
                        }
                    }
                    item = queue.Dequeue();
                }
                try
                {
                    item.Action();
                }
                catch (Exception e)
                {
                    // As on Android, an exception nobody catches on the main thread ends the process
                    // unless an UnhandledExceptionRaiser handler marks it handled.
                    if (!AndroidEnvironment.RaiseThrowable(e))
                        ExceptionDispatchInfo.Capture(e).Throw();
                }
                finally
                {
                    if (!item.IsTimer)
                    {
                        lock (queueLock)
                        {
                            pendingWork--;
                            lastWorkEnd = System.Environment.TickCount64;
                        }
                    }
                }
            }
        }
    }

    /// <summary>Posts work to a looper's queue.</summary>
    public class Handler : Java.Lang.Object
    {
        public Handler(Looper looper)
        {
            Looper = looper;
        }

        public Looper Looper { get; }

        public bool Post(Action action)
        {
            Looper.Enqueue(action, 0, false);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            Looper.Enqueue(action, delayMillis, false);
            return true;
        }

        /// <summary>Posts a timer's tick; it does not keep the main thread from counting as quiet.</summary>
        internal void PostTimer(Action action, long delayMillis)
        {
            Looper.Enqueue(action, delayMillis, true);
        }
    }

    /// <summary>Runs await continuations started on the main thread back on the main thread.</summary>
    internal sealed class LooperSynchronizationContext : SynchronizationContext
    {
        private readonly Looper looper;

        public LooperSynchronizationContext(Looper looper)
        {
            this.looper = looper;
        }

        public override void Post(SendOrPostCallback d, object state) => looper.Enqueue(() => d(state), 0, false);

        public override void Send(SendOrPostCallback d, object state)
        {
            if (looper.IsCurrentThread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                ExceptionDispatchInfo error = null;
                looper.Enqueue(() =>
                {
                    try { d(state); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                }, 0, false);
                done.Wait();
                error?.Throw();
            }
        }

        public override SynchronizationContext CreateCopy() => this;
    }
}
