using System;

namespace DrabeTia.Client.InputDevice.Handler
{
    /// <summary>
    /// Names a device model a handler supports, as the SDK reports its name, and the model id the
    /// client knows it by. DeviceHandlerBase.FindModelId reads these.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class SupportsControllerAttribute : Attribute
    {
        public SupportsControllerAttribute(string modelName, string modelId)
        {
            ModelName = modelName;
            ModelId = new Guid(modelId);
        }

        public string ModelName { get; private set; }

        public Guid ModelId { get; private set; }
    }
}
