using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using DrabeTia.Client.Shared.AddIns;
using DrabeTia.Client.Windows.InputDevice;
using Drabetia.Client.Services.InputDevice;
using Xunit;

namespace DrabeTia.Tests.Hardware
{
    /// <summary>
    /// The stand-in devices are process-wide (their settings are environment variables), so these
    /// tests run one at a time and apart from every other test.
    /// </summary>
    [CollectionDefinition("Hardware", DisableParallelization = true)]
    public class HardwareCollection
    {
    }

    /// <summary>
    /// Starts the device handlers as the program does: an AddInsManager over the program's folder,
    /// and a DeviceManager initialized with it. Records the button events DeviceManager raises as
    /// "Event ButtonName".
    /// </summary>
    public abstract class HardwareTestBase : IDisposable
    {
        private readonly Dictionary<string, string> variables = new Dictionary<string, string>();

        protected readonly List<string> Events = new List<string>();

        protected DeviceManager Manager { get; private set; }

        protected void Attach(string variable, string value)
        {
            if (!variables.ContainsKey(variable))
            {
                variables[variable] = Environment.GetEnvironmentVariable(variable);
            }
            Environment.SetEnvironmentVariable(variable, value);
        }

        protected DeviceManager StartDeviceManager()
        {
            var addInsManager = new AddInsManager(Path.GetDirectoryName(typeof(HardwareTestBase).Assembly.Location));
            addInsManager.Initialize();
            Manager = new DeviceManager(null) { AddInManager = addInsManager };
            Manager.ButtonDown += (s, e) => Record("ButtonDown", e);
            Manager.ButtonUp += (s, e) => Record("ButtonUp", e);
            Manager.ButtonHeld += (s, e) => Record("ButtonHeld", e);
            Manager.ButtonPressed += (s, e) => Record("ButtonPressed", e);
            Manager.Initialize();
            return Manager;
        }

        protected IPhysicalDevice Device(string modelName)
        {
            return Manager.Devices.Single(d => d.ModelName == modelName);
        }

        /// <summary>
        /// The events recorded once count of them have come (some handlers pass them on from a
        /// pool thread).
        /// </summary>
        protected List<string> WaitForEvents(int count)
        {
            for (int i = 0; i < 100 && EventsSoFar().Count < count; i++)
            {
                Thread.Sleep(50);
            }
            return EventsSoFar();
        }

        private List<string> EventsSoFar()
        {
            lock (Events)
            {
                return Events.ToList();
            }
        }

        private void Record(string name, DeviceButtonEventArgs e)
        {
            lock (Events)
            {
                Events.Add(name + " " + e.Button.Name);
            }
        }

        public void Dispose()
        {
            if (Manager != null)
            {
                Manager.Dispose();
            }
            foreach (var variable in variables)
            {
                Environment.SetEnvironmentVariable(variable.Key, variable.Value);
            }
        }
    }
}
