using System;
using OlyAudComLib;
using DrabeTia.Client.InputDevice.Handler;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.InputDevice.Olympus
{
    public partial class RMDeviceHandler
    {
        /// <summary>
        /// Listens for devices coming and going, and takes the devices already attached.
        /// </summary>
        protected override void OnInitializeDriver()
        {
            Logger.Debug("Initializing Olympus RM device handler");

            deviceManager.OnDeviceNotify += deviceManager_OnDeviceNotify;

            uint count = deviceManager.DeviceCount;
            for (uint i = 0; i < count; i++)
            {
                IOADevice attached = deviceManager.GetDeviceByIndex(i);
                AddDevice(attached.Handle);
            }
        }

        /// <summary>
        /// Runs on a pool thread (see deviceManager_OnDeviceNotify). A device that comes is listened
        /// to and reported; one that goes is dropped and reported.
        /// </summary>
        private void OnDeviceNotify(oaDeviceEvent eventType, uint deviceHandle)
        {
            Logger.Debug("RM Devices OnDeviceNotify eventType=" + eventType + " deviceHandle=" + deviceHandle);

            switch (eventType)
            {
                case oaDeviceEvent.OA_EVENT_DEVICE_CONNECT:
                    IOADevice connected = deviceManager.GetDevice(deviceHandle);
                    if (connected == null)
                    {
                        return;
                    }
                    AddDevice(deviceHandle);
                    OnDeviceConnected(new ControllerDeviceConnectionEventArgs(new PhysicalDevice(deviceHandle, FindModelId(connected.DeviceName), connected.DeviceName)));
                    break;
                case oaDeviceEvent.OA_EVENT_DEVICE_DISCONNECT:
                    devHandles.Remove(deviceHandle);
                    usingRMDevice = devHandles.Count > 0;
                    PhysicalDevice gone = FindDeviceById(deviceHandle) as PhysicalDevice;
                    if (gone != null)
                    {
                        OnDeviceDisconnected(new ControllerDeviceConnectionEventArgs(gone));
                    }
                    break;
            }
        }

        /// <summary>
        /// Records the handle and listens to the device's buttons.
        /// </summary>
        private void AddDevice(uint deviceHandle)
        {
            if (devHandles.Contains(deviceHandle))
            {
                return;
            }
            device = deviceManager.GetDevice(deviceHandle);
            device.OnButtonNotify += device_OnButtonNotify;
            devHandles.Add(deviceHandle);
            usingRMDevice = true;
        }
    }
}
