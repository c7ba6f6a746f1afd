using DrabeTia.Client.SRSynching;

namespace DrabeTia.Client
{
    public partial class TypistCurrentJob
    {
        /// <summary>
        /// Hands the audio player's notifications (end of play), its position changes and the
        /// wrapper's repositions to this job.
        /// </summary>
        private void AddEventsHandlers()
        {
            var voxWrapper = audioMethodHandler as ClsVoxWrapper;
            if (voxWrapper == null) return;
            voxWrapper.notify += clsVox_Notify;
            voxWrapper.positionChanged += clsVox_PositionChanged;
            voxWrapper.ClsVoxPositionChangedEvent += clsVox_ClsVoxPositionChangedEvent;
        }

        private void RemoveEventsHandlers()
        {
            var voxWrapper = audioMethodHandler as ClsVoxWrapper;
            if (voxWrapper == null) return;
            voxWrapper.notify -= clsVox_Notify;
            voxWrapper.positionChanged -= clsVox_PositionChanged;
            voxWrapper.ClsVoxPositionChangedEvent -= clsVox_ClsVoxPositionChangedEvent;
        }
    }
}
