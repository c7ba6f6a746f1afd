/*
 * Describes a container class by the extension "vox" and the description "Drabetia Vox Standard",
 * and its factory method returns a new DrabetiaVoxContainer; the attribute may be applied more
 * than once and is inherited by subclasses.
 */
namespace Core.Audio.Containers
{
    using System;
    using Extensibility;
    using Formats;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    internal sealed class DrabetiaVoxContainerAttribute : AudioContainerAttribute
    {

        public override string Extension
        {
            get
            {
                return "vox";
            }
        }

        public override string Description
        {
            get
            {
                return "Drabetia Vox Standard";                
            }
        }

        public override AudioContainer FactoryAudioContainerInstance()
        {
            return new DrabetiaVoxContainer();
        }
    }
}
