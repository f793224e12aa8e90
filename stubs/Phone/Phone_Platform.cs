// Stand-in for the phone's platform: the services that Xamarin.Forms asks of Android, on one UI
// thread of its own.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    internal class Phone_Platform : IPlatformServices
    {
        private Phone_Thread UI { get; }

        public Phone_Platform(Phone_Thread UI)
        {
            this.UI = UI;
        }

        public bool IsInvokeRequired => !UI.IsCurrent;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always Light, unlike Android, which reports whether the system is in dark or light mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action Work) => UI.Post(_ => Work(), null);

        public Ticker CreateTicker() => new Phone_Ticker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        /// <summary>
        /// Both hash calls throw here, while Android returns a hash string.
        /// </summary>
        public string GetHash(string Input) => throw new NotSupportedException();

        public string GetMD5Hash(string Input) => throw new NotSupportedException();

        public Color GetNamedColor(string Name) => Color.Default;

        /// <summary>
        /// Every named size gives 14 here, unlike Android, where Micro, Small, Medium and Large
        /// give different sizes.
        /// </summary>
        public double GetNamedSize(NamedSize Size, Type TargetElementType, bool UseOldSizes) => 14;

        /// <summary>
        /// Every view measures as zero here, since no native control is ever measured.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement View, double WidthConstraint, double HeightConstraint) => new SizeRequest();

        public Task<Stream> GetStreamAsync(Uri Address, CancellationToken Cancellation) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        /// <summary>
        /// Prints the address instead of opening a browser as Android does.
        /// </summary>
        public void OpenUriAction(Uri Address) => Console.WriteLine("[device] Browser opened " + Address);

        public void QuitApplication() { }

        public void StartTimer(TimeSpan Interval, Func<bool> Callback)
        {
            Timer Clock = null;
            Clock = new Timer(_ => BeginInvokeOnMainThread(() => { if (!Callback()) Clock.Dispose(); }), null, Interval, Interval);
        }
    }

    /// <summary>
    /// The modal stack. Pages inside a NavigationPage are not pushed by the app.
    /// </summary>
    internal class Phone_Navigation : INavigation
    {
        private List<Page> Stack { get; } = new List<Page>();

        public IReadOnlyList<Page> ModalStack => Stack;

        public IReadOnlyList<Page> NavigationStack => new List<Page>();

        public Task PushModalAsync(Page Modal) => PushModalAsync(Modal, true);

        public Task PushModalAsync(Page Modal, bool Animated)
        {
            Stack.Add(Modal);
            return Task.CompletedTask;
        }

        public Task<Page> PopModalAsync() => PopModalAsync(true);

        public Task<Page> PopModalAsync(bool Animated)
        {
            Page Top = Stack[Stack.Count - 1];
            Stack.RemoveAt(Stack.Count - 1);
            return Task.FromResult(Top);
        }

        public void InsertPageBefore(Page Page, Page Before) => throw new NotSupportedException();

        public Task<Page> PopAsync() => throw new NotSupportedException();

        public Task<Page> PopAsync(bool Animated) => throw new NotSupportedException();

        public Task PopToRootAsync() => throw new NotSupportedException();

        public Task PopToRootAsync(bool Animated) => throw new NotSupportedException();

        public Task PushAsync(Page Page) => throw new NotSupportedException();

        public Task PushAsync(Page Page, bool Animated) => throw new NotSupportedException();

        public void RemovePage(Page Page) => throw new NotSupportedException();
    }

    /// <summary>
    /// Animations are not drawn, so the ticker never ticks.
    /// </summary>
    internal class Phone_Ticker : Ticker
    {
        protected override void EnableTimer() { }

        protected override void DisableTimer() { }
    }

    internal class Phone_Info : DeviceInfo
    {
        /// <summary>
        /// Fixed at a 1080 by 1920 screen with three times scaling, whatever the host; a real
        /// device reports its own display.
        /// </summary>
        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(360, 640);

        public override double ScalingFactor => 3;
    }

    internal class Phone_Resources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>
    /// The UI thread: work posted to it runs in order, so that async handlers, Task.Delay and
    /// BeginInvokeOnMainThread continue on it. The first exception that escapes is kept as the
    /// app's crash.
    /// </summary>
    internal class Phone_Thread : SynchronizationContext
    {
        private BlockingCollection<Action> Queue { get; } = new BlockingCollection<Action>();

        private Thread Worker { get; }

        private int Pending;

        private long LastWork = Environment.TickCount64;

        public Exception Crash { get; private set; }

        public bool IsCurrent => Thread.CurrentThread == Worker;

        public Phone_Thread()
        {
            Worker = new Thread(Run) { IsBackground = true, Name = "UI" };
            Worker.Start();
        }

        public override void Post(SendOrPostCallback Callback, object State)
        {
            Interlocked.Increment(ref Pending);
            Queue.Add(() => Callback(State));
        }

        public override void Send(SendOrPostCallback Callback, object State)
        {
            if (IsCurrent) Callback(State);
            else Invoke(() => Callback(State));
        }

        /// <summary>
        /// Runs the work on the UI thread and waits for it.
        /// </summary>
        public void Invoke(Action Work)
        {
            using ManualResetEventSlim Done = new ManualResetEventSlim();
            Post(_ => { try { Work(); } finally { Done.Set(); } }, null);
            Done.Wait();
        }

        /// <summary>
        /// Waits until nothing is queued, here or for the thread pool that fires the app's short
        /// delays, and nothing has run for a quarter of a second.
        /// </summary>
        public void WaitIdle()
        {
            while (Volatile.Read(ref Pending) > 0 || ThreadPool.PendingWorkItemCount > 0 || Environment.TickCount64 - Interlocked.Read(ref LastWork) < 250)
                Thread.Sleep(10);
        }

        private void Run()
        {
            SetSynchronizationContext(this);
            foreach (Action Work in Queue.GetConsumingEnumerable())
            {
                try { Work(); }
                catch (Exception Error) { Crash ??= Error; }
                finally
                {
                    Interlocked.Exchange(ref LastWork, Environment.TickCount64);
                    Interlocked.Decrement(ref Pending);
                }
            }
        }
    }
}
