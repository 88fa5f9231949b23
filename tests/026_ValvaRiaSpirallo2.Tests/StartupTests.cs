/*
 * Drives the program's startup code in-process through reflection: the non-public static
 * ConfigureServices is invoked and the public static ServiceProvider is read back, so tests
 * resolve the licence provider, MainView and other services as the program would. All UI work is
 * queued to one shared background STA thread that runs a message loop. RunOnUiThread reaches that
 * thread, closes message boxes on a timer and returns their captions, so a refused startup can be
 * asserted on its "Startup Error" box. Await and PumpUntil keep messages flowing while a test
 * waits on that thread. Parallel test runs are turned off for the whole assembly, since every test
 * class shares this thread and the static documents root.
 */
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Extensions.DependencyInjection;
using TORLATIX.Core;
using ValvaRia.Spirallo2.Features;
using ValvaRia.Spirallo2.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValvaRia.Spirallo2.Tests;

/// <summary>
/// The program's start path as Program.Initialize runs it (services from the startup file, the
/// licence check, the main view), driven in-process on a thread of its own that pumps the window
/// messages. The documents root is a temp folder, set before the program reads it.
/// </summary>
public class StartupTests
{
    /// <summary>
    /// A fresh GUID suffix gives each test run its own folder, so files from earlier runs are not
    /// seen. The other test classes read the same folder through this internal field.
    /// </summary>
    internal static readonly string DocumentsRoot = Path.Combine(Path.GetTempPath(), "spirallo2-tests-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// throwOnError is true, so a renamed Program type fails type initialisation at once instead of
    /// leaving a null to fail later.
    /// </summary>
    private static readonly Type ProgramType = typeof(MainView).Assembly.GetType("ValvaRia.Spirallo2.Program", true)!;

    static StartupTests()
    {
        // Being set in the static constructor, the root is in place before any static member of
        // this class is first used, and so before any ConfigureServices call made through it.
        VXRootPathsProvider.DocumentsRootPath = DocumentsRoot;
    }

    /// <summary>
    /// The bool is true when services were built and false when startup was refused. The refusal
    /// tests expect a "Startup Error" message box alongside false.
    /// </summary>
    internal static bool ConfigureServices() =>
        (bool)ProgramType.GetMethod("ConfigureServices", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, null)!;

    /// <summary>
    /// Read anew on each access, so it reflects whatever the latest ConfigureServices call left.
    /// </summary>
    internal static IServiceProvider Services => (IServiceProvider)ProgramType.GetProperty("ServiceProvider", BindingFlags.Public | BindingFlags.Static)!.GetValue(null)!;

    /// <summary>
    /// One thread with a WinForms synchronization context and a message loop stands for the
    /// program's UI thread in all tests: Mono's WindowsFormsSynchronizationContext posts to the
    /// thread that first created one, so a thread per test would leave later posts unrun.
    /// </summary>
    private static readonly Lazy<Control> UiThread = new(() =>
    {
        // Written on the new thread and read only after ready is set, so the caller sees the
        // created control.
        Control? invoker = null;
        using var ready = new ManualResetEventSlim();
        var thread = new Thread(() =>
        {
            // The context is created and installed on the new thread before anything else, which
            // binds it to this thread.
            var context = new WindowsFormsSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(context);
            // Program's private _mainThreadContext receives the same context, so posts the program
            // makes through that field run on this thread.
            ProgramType.GetField("_mainThreadContext", BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, context);
            invoker = new Control();
            // CreateControl forces the window handle into existence. BeginInvoke from other
            // threads needs that handle to marshal calls here.
            invoker.CreateControl();
            // Signalled only after the handle exists, so the waiting thread never gets a control
            // it cannot invoke on.
            ready.Set();
            // Without a form, Application.Run loops for the life of the process. The thread is a
            // background thread, so it does not keep the test host alive.
            Application.Run();
        }) { IsBackground = true };
        // STA, as the WinForms UI thread requires.
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        ready.Wait();
        return invoker!;
    });

    /// <summary>
    /// Runs the body on the UI thread; message boxes that open meanwhile are recorded by caption
    /// and closed.
    /// </summary>
    internal static List<string> RunOnUiThread(Action body)
    {
        // The captions gathered so far are part of a failure's message.
        var captions = new List<string>();
        // Set on the UI thread and rethrown on the test thread after done is signalled.
        Exception? failure = null;
        using var done = new ManualResetEventSlim();
        UiThread.Value.BeginInvoke(new Action(() =>
        {
            // The body runs synchronously inside this callback, so ticks fire only while the body
            // pumps messages, through PumpUntil, DoEvents or a modal message box's own loop. The
            // timer is disposed when the callback returns.
            using var closer = new System.Windows.Forms.Timer { Interval = 200 };
            closer.Tick += (_, _) =>
            {
                // OpenForms is copied first, because closing a form changes that collection during
                // enumeration.
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Boxes are recognised by a type name containing "MessageBox", which also
                    // catches derived or platform-specific box types.
                    if (form.GetType().Name.Contains("MessageBox"))
                    {
                        captions.Add(form.Text);
                        form.Close();
                    }
                }
            };
            closer.Start();
            // finally sets done even when the body throws, so the test thread is not left waiting
            // on a failure.
            try { body(); }
            catch (Exception ex) { failure = ex; }
            finally { done.Set(); }
        }));
        // If the two minutes elapse, the assertion fails while the body may still be running on
        // the UI thread.
        Assert.True(done.Wait(TimeSpan.FromMinutes(2)), "The UI thread did not finish.");
        if (failure != null) throw new Exception("UI thread failed; message boxes: " + string.Join(" | ", captions) + "\n" + failure, failure);
        return captions;
    }

    /// <summary>Waits for a task on the UI thread while pumping, as the message loop would.</summary>
    internal static T Await<T>(Task<T> task)
    {
        // Pumping lets continuations posted back to this thread's context run. A blocking wait
        // here would leave them queued behind itself.
        PumpUntil(() => task.IsCompleted, TimeSpan.FromSeconds(30));
        // On timeout, the message carries the task status, the free pool thread counts and the
        // caller's stack, with this frame skipped.
        if (!task.IsCompleted) { ThreadPool.GetAvailableThreads(out var w, out var io); throw new TimeoutException($"The task did not finish ({task.Status}, pool free {w}/{io}): " + new System.Diagnostics.StackTrace(1, false)); }
        // GetResult rethrows the task's own exception rather than an AggregateException.
        return task.GetAwaiter().GetResult();
    }

    /// <summary>
    /// The continuation runs on the pool, rethrows any fault of the task and otherwise yields true.
    /// This lets the generic overload both wait for the task and surface its errors.
    /// </summary>
    internal static void Await(Task task) => Await(task.ContinueWith(t => { t.GetAwaiter().GetResult(); return true; }, TaskScheduler.Default));

    /// <summary>
    /// The condition is polled between DoEvents calls 20 ms apart. It returns on success or timeout
    /// without saying which, so callers check again afterwards; a condition of false makes this a
    /// fixed-length pump.
    /// </summary>
    internal static void PumpUntil(Func<bool> done, TimeSpan timeout)
    {
        var end = DateTime.UtcNow + timeout;
        while (!done() && DateTime.UtcNow < end)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    [Fact]
    public void MissingStartupFile_ShowsTheStartupErrorAndStops()
    {
        var startupFile = Path.Combine(DocumentsRoot, "ValvaRia.Spirallo2", "spirallo_startup.json");
        if (File.Exists(startupFile)) File.Delete(startupFile);
        // Starts as true so the assertion fails if the body never assigned it.
        bool configured = true;

        var captions = RunOnUiThread(() => configured = ConfigureServices());

        Assert.False(configured);
        Assert.Contains("Startup Error", captions);
    }

    /// <summary>
    /// Each case is a startup file the program must refuse: an empty object, two
    /// SpiralloApplication sections with rejected values, and text that is not JSON.
    /// </summary>
    [Theory]
    [InlineData("{}")]
    [InlineData("{\"SpiralloApplication\":{\"ProjectPrimaryKey\":\"00000000-0000-0000-0000-000000000000\",\"PipePrimaryKey\":\"0a9b8c7d-6e5f-4a3b-2c1d-0e9f8a7b6c5d\",\"ProjectPath\":\"x\"}}")]
    [InlineData("{\"SpiralloApplication\":{\"ProjectPrimaryKey\":\"6f1d8a52-3c57-4a8e-9d0e-1b2c3d4e5f60\",\"PipePrimaryKey\":\"0a9b8c7d-6e5f-4a3b-2c1d-0e9f8a7b6c5d\",\"ProjectPath\":\" \"}}")]
    [InlineData("not json")]
    public void IncompleteStartupFile_IsRejectedLikeAMissingOne(string json)
    {
        var dir = Path.Combine(DocumentsRoot, "ValvaRia.Spirallo2");
        Directory.CreateDirectory(dir);
        // Overwrites any startup file an earlier test left in place.
        File.WriteAllText(Path.Combine(dir, "spirallo_startup.json"), json);
        bool configured = true;

        var captions = RunOnUiThread(() => configured = ConfigureServices());

        Assert.False(configured);
        Assert.Contains("Startup Error", captions);
    }

    [Fact]
    public void SampleProject_OpensTheMainViewListingItsMeasurements()
    {
        // Written before ConfigureServices runs, so the startup file and project it reads exist.
        SampleProject.Create(DocumentsRoot);
        List<string>? listed = null;
        bool visible = false;

        var captions = RunOnUiThread(() =>
        {
            Assert.True(ConfigureServices());
            // The licence provider is initialised before MainView is resolved, in the same order
            // as the program's start path.
            Services.GetRequiredService<IValvaRiaLicenseProvider>().Initialize("ValvaRia Spirallo2 - test");
            using var view = Services.GetRequiredService<MainView>();
            view.Show();
            var viewModel = (MainViewModel)typeof(MainView).GetField("_viewModel", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(view)!;
            // Measurements load after Show, so the test pumps for up to 60 s until at least as
            // many entries as sample names are listed.
            PumpUntil(() => viewModel.FilteredMeasurements.Count >= SampleProject.MeasurementNames.Length, TimeSpan.FromSeconds(60));
            // Sorted, so the comparison does not depend on the view's list order.
            listed = viewModel.FilteredMeasurements.Select(m => m.Id).OrderBy(n => n).ToList();
            visible = view.Visible;
            view.Close();
        });

        // Any message box at all on this path fails the test.
        Assert.Empty(captions);
        Assert.True(visible);
        Assert.Equal(SampleProject.MeasurementNames, listed);
    }

    [Fact]
    public void WithoutLicence_TheMainViewRunsInViewerMode()
    {
        SampleProject.Create(DocumentsRoot);
        // Each starts at the opposite of its expected value, so a value the body never set fails.
        bool viewerMode = false, badgeShown = false, addEnabled = true;

        RunOnUiThread(() =>
        {
            Assert.True(ConfigureServices());
            var licence = Services.GetRequiredService<IValvaRiaLicenseProvider>();
            licence.Initialize("ValvaRia Spirallo2 - test");
            viewerMode = licence.IsViewerMode;
            using var view = Services.GetRequiredService<MainView>();
            view.Show();
            // No condition marks the end of the badge update, so the loop pumps for a fixed 2 s.
            PumpUntil(() => false, TimeSpan.FromSeconds(2));
            var badge = (Control?)typeof(MainView).GetField("_viewerModeBadge", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(view);
            // false both when the field is null and when the badge is hidden.
            badgeShown = badge is { Visible: true };
            addEnabled = ((Control)typeof(MainView).GetField("btnAddNewMeasurement", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(view)!).Enabled;
            view.Close();
        });

        Assert.True(viewerMode);
        Assert.True(badgeShown);
        Assert.False(addEnabled);
    }
}
