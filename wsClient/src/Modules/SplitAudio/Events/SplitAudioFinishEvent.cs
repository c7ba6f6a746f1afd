/*
 * Declares the Prism event that marks the split dialog as finished. Its payload carries the
 * dialog's model so a subscriber such as SplitAudioController.OnFinishEvent can read the chosen
 * options.
 */
using Microsoft.Practices.Prism.Events;
using DrabeTia.Client.Modules.SplitAudio.Models;

namespace DrabeTia.Client.Modules.SplitAudio.Events
{
    public class SplitAudioFinishEvent : CompositePresentationEvent<SplitAudioFinishEventArgs>
    {
        
    }
    public class SplitAudioFinishEventArgs
    {
        public ISplitAudioModel Model { get; set; }

        public SplitAudioFinishEventArgs(ISplitAudioModel model)
        {
            Model = model;
        }
    }
}
