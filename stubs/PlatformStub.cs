// Stand-in for the Xamarin.Forms platform (Android, iOS), which cannot be built or run here.
// Init does what Forms.Init does on a device; Application.Properties are kept in a text file, key=value a line.
// Top, Walk and Tap do a renderer's part: the page on top, the elements it holds, and clicks on buttons
// that wait (bounded) until their async handlers are done.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Weinrechnerlel.Stubs
{
    public class PlatformStub : IPlatformServices, ISystemResourcesProvider, IDeserializer
    {
        readonly string file;

        PlatformStub(string file) { this.file = file; }

        public static void Init(string propertiesFile)
        {
            var stub = new PlatformStub(propertiesFile);
            Device.PlatformServices = stub;
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(stub);
            DependencyService.RegisterSingleton<IDeserializer>(stub);
        }

        public static Page Top(Application app) => app.MainPage.Navigation.ModalStack.LastOrDefault() ?? app.MainPage;

        public static IEnumerable<Element> Walk(Element e) => new[] { e }.Concat(e.LogicalChildren.SelectMany(Walk));

        public static void Tap(params Button[] buttons)
        {
            var old = SynchronizationContext.Current;
            var handlers = new Handlers();
            SynchronizationContext.SetSynchronizationContext(handlers);
            foreach (var button in buttons)
                ((IButtonController)button).SendClicked();
            SynchronizationContext.SetSynchronizationContext(old);
            SpinWait.SpinUntil(() => handlers.Running == 0, 5000);
        }

        // async void handlers report their start and end to the context they start on.
        class Handlers : SynchronizationContext
        {
            public int Running;
            public override void OperationStarted() => Interlocked.Increment(ref Running);
            public override void OperationCompleted() => Interlocked.Decrement(ref Running);
        }

        public Task<IDictionary<string, object>> DeserializePropertiesAsync() =>
            Task.FromResult<IDictionary<string, object>>(!File.Exists(file) ? new Dictionary<string, object>()
                : File.ReadAllLines(file).Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => (object)p[1]));

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            File.WriteAllLines(file, properties.Select(p => p.Key + "=" + p.Value));
            return Task.CompletedTask;
        }

        public IResourceDictionary GetSystemResources() => new ResourceDictionary();

        public bool IsInvokeRequired => false;
        public string RuntimePlatform => "Stub";
        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;
        public void BeginInvokeOnMainThread(Action action) => action();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        // No screen here: one font size for all.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;

        public Ticker CreateTicker() => throw new NotSupportedException();
        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        public Color GetNamedColor(string name) => throw new NotSupportedException();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => throw new NotSupportedException();
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
    }
}
