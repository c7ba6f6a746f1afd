/*
 * Starts the Windows Forms client by applying any configured UI culture, installing global
 * exception handlers when no debugger is attached, optionally showing a splash screen, and then
 * running the main form's message loop. Off Mono the splash runs its own message loop on a second
 * thread, and on Mono it is shown on the main thread. A one-shot timer sets okToCloseSplashScreen,
 * and the main form's Load handler pumps events until that flag is set. HideSplashScreen then
 * disposes the splash through Invoke and activates the main form, under a lock because load,
 * closing and application exit can all call it.
 */
#region Namespaces

using DevExpress.Skins;
using DevExpress.UserSkins;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Eventing.Reader;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using DrabeTia.Client.Resources;
using DrabeTia.Libraries.Diagnostics;
using System.ServiceModel.Configuration;
using DrabeTia.Client.Properties;
using LangStrings = DrabeTia.Client.Resources.LangStrings;
using DrabeTia.Client;

#endregion Namespaces

namespace DrabeTia.Client
{
  internal static class Program
  {
    #region Fields

    private static FormMain mainForm;
    private static readonly object splashLockObject = new object();
    /// <summary>
    /// Milliseconds, so the splash stays up at least two seconds even if the main form loads
    /// sooner.
    /// </summary>
    private const int minimumSplashExposure = 2000;
    /// <summary>
    /// Set by the timer on a thread-pool thread and polled on the UI thread by MainFormOnLoad; the
    /// nosplash path sets it up front so that wait ends at once.
    /// </summary>
    private static bool okToCloseSplashScreen;
    internal static Form splashScreen;
    private static bool splashScreenShown;
    private static System.Timers.Timer splashTimer;
    private static int loadedAssemblyCount;

    #endregion Fields

    #region Methods

    [STAThread]
    [LoaderOptimization(LoaderOptimization.MultiDomain)]
    private static void Main()
    {
      Console.WriteLine("Program.Main()");

      // An empty or missing setting keeps the default UI culture; this runs before the global
      // exception handlers are installed.
      var cultureSetting = (Settings.Default.Culture ?? "").Trim();
      if (!string.IsNullOrEmpty(cultureSetting))
      {
        Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(cultureSetting);
      }

      // With a debugger attached no handlers are installed, so exceptions break into the debugger
      // instead of opening ExceptionHandlerForm.
      if (!Debugger.IsAttached)
      {
        Application.ThreadException += (sender, e) => HandleException(e.Exception);
        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
        AppDomain.CurrentDomain.UnhandledException +=
          (sender, e) => HandleException(e.ExceptionObject as Exception);
      }

      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      var argvector = Environment.GetCommandLineArgs();
      Application.ApplicationExit += (sender, eventArgs) => HideSplashScreen();

      // Matches any argument containing "nosplash" as a substring, including the executable path
      // in element 0.
      var doNotShowSplashscreen = argvector.Any(s => s.Contains("nosplash"));
      if (doNotShowSplashscreen == false)
      {
        ShowSplashScreen();
      }
      else
      {
        okToCloseSplashScreen = true;
      }

      SkinManager.EnableFormSkins();
      BonusSkins.Register();

      mainForm = new FormMain();
      mainForm.Load += MainFormOnLoad;
      mainForm.Closing += MainFormOnClosing;

      Application.Run(mainForm);
    }

    private static void MainFormOnClosing(object sender, CancelEventArgs args)
    {
      HideSplashScreen();
    }

    private static void MainFormOnLoad(object sender, EventArgs args)
    {
      // the main form is loaded; wait until the minimum splash time is up
      while (!okToCloseSplashScreen)
      {
        // Pumping messages keeps the main form responsive while the remaining splash time runs
        // out.
        Application.DoEvents();
        Thread.Sleep(20); // a little sleep so as to not eat all of the CPU before it's time
      }
      // turn off the splash screen
      HideSplashScreen();
    }

    public static void HideSplashScreen()
    {
      lock (splashLockObject)
      {
        Console.WriteLine("Assemblies loaded: {0}", loadedAssemblyCount);

        // Invoke needs a window handle, and nulling the field afterwards makes repeated calls skip
        // this block.
        if (splashScreen != null && (!splashScreen.IsDisposed && splashScreen.IsHandleCreated))
        {
          try
          {
            // dispose the splash screen on its own thread
            var closeSplash = new Action(splashScreen.Dispose);
            // Invoke marshals Dispose to the thread that created the splash.
            splashScreen.Invoke(closeSplash);
          }
          catch (Exception ex)
          {
            Logger.Error("There was a problem closing down the splash screen.", ex);
          }
          splashScreen = null;
        }

        if (mainForm == null) return;
        // The assertion covers only the Activate call and is reverted straight after it.
        var uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
        uiPermission.Assert();
        mainForm.Activate();
        PermissionSet.RevertAssert();
      }
    }

    private static void ShowSplashScreen()
    {
      Console.WriteLine("ShowSplashScreen()");

      // Prevents a second call from registering the assembly-load handler and creating the timer
      // again.
      if (splashScreenShown) return;
      AppDomain.CurrentDomain.AssemblyLoad += CurrentDomainOnAssemblyLoad;
      splashScreenShown = true;
      if (splashScreen == null) OnCreateSplashScreen();
      if (splashScreen == null) return;
      okToCloseSplashScreen = false;

      // the splash screen stays up at least this long
      splashTimer = new System.Timers.Timer(minimumSplashExposure);
      splashTimer.Elapsed += MinimumSplashExposureTimeIsUp;
      splashTimer.AutoReset = false;

      // Mono's X11 windowing loses scroll notifications to a second UI thread (a tree or list
      // scrolling during FormMain's load then waits for ever), so there the splash is shown on
      // the main thread and repaints as its status changes.
      if (Type.GetType("Mono.Runtime") != null)
      {
        splashTimer.Enabled = true;
        splashScreen.Show();
        splashScreen.Refresh();
        return;
      }

      // run the splash screen on its own thread with the current UI culture
      var showsplash = new Thread(DisplaySplash)
      {
        CurrentUICulture = Thread.CurrentThread.CurrentUICulture
      };
      showsplash.Start();
    }

    private static void CurrentDomainOnAssemblyLoad(object sender, AssemblyLoadEventArgs args)
    {
      loadedAssemblyCount++;
    }

    private static void DisplaySplash()
    {
      // The two-second minimum counts from when the splash thread starts.
      if (splashTimer != null) splashTimer.Enabled = true;
      Application.Run(splashScreen);
    }

    /// <summary>
    /// AutoReset is false, so this runs once on a thread-pool thread; it releases the wait in
    /// MainFormOnLoad.
    /// </summary>
    private static void MinimumSplashExposureTimeIsUp(object sender, ElapsedEventArgs e)
    {
      if (splashTimer != null)
      {
        splashTimer.Dispose();
        splashTimer = null;
      }
      okToCloseSplashScreen = true;
    }

    private static void OnCreateSplashScreen()
    {
      splashScreen = SplashScreen.Instance;
    }

    private static void HandleException(Exception exception)
    {
      Logger.Fatal(exception.Message, exception);
      var exceptionForm = new ExceptionHandlerForm(exception);
      if (mainForm == null || mainForm.IsDisposed)
      {
        exceptionForm.ShowDialog();
      }
      else
      {
        // Toggling TopMost brings the main form to the front so the owned dialog appears above it.
        mainForm.TopMost = true;
        mainForm.TopMost = false;
        exceptionForm.ShowDialog(mainForm);
      }
    }

    #endregion Methods
  }
}
