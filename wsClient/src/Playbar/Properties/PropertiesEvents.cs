using Microsoft.Practices.Prism.Events;

namespace DrabeTia.Client.Playbar.Properties
{
    public class ShowPropertiesEventArgs
    {
        public TypistCurrentJob CurrentJob { get; private set; }

        public PlaybarJob Playbar { get; private set; }

        public ShowPropertiesEventArgs(TypistCurrentJob currentJob, PlaybarJob playbar)
        {
            CurrentJob = currentJob;
            Playbar = playbar;
        }
    }

    public class HidePropertiesEventArgs { }

    public class SavePropertiesEventArgs { }

    public class InitializePropertiesEventArgs { }

    public class UninitializePropertiesEventArgs { }

    /// <summary>The playbar asks for the job's properties to be shown.</summary>
    public class ShowPropertiesEvent : CompositePresentationEvent<ShowPropertiesEventArgs> { }

    /// <summary>The playbar asks for the job's properties to be hidden.</summary>
    public class HidePropertiesEvent : CompositePresentationEvent<HidePropertiesEventArgs> { }

    /// <summary>The playbar asks for the job's properties to be saved.</summary>
    public class SavePropertiesEvent : CompositePresentationEvent<SavePropertiesEventArgs> { }

    /// <summary>A job was opened: its properties (bookmarks) are taken up.</summary>
    public class InitializePropertiesEvent : CompositePresentationEvent<InitializePropertiesEventArgs> { }

    /// <summary>The job was closed: its properties are let go.</summary>
    public class UninitializePropertiesEvent : CompositePresentationEvent<UninitializePropertiesEventArgs> { }
}
