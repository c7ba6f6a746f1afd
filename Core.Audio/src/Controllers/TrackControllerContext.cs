/*
 * Playback-track version of the controller context: its pipeline applies encryption, encoding,
 * signal-processing and resampling stages, with no diagnostics stage. Its controller is an
 * AudioTrackController built from the output, input, cursor and extensibility helpers.
 */
using Core.Audio.Containers;
using Core.Audio.Pipes;
using Core.Audio.Formats;

namespace Core.Audio.Controllers
{
    internal class TrackControllerContext : AudioControllerContextBase<IAudioTrackController>
    {
        internal TrackControllerContext(AudioContainer audioContainer, IAudioDeviceController deviceController)
            : base(audioContainer, deviceController)
        {
        }

        protected override AudioStreamPipeline ConfigurePipeline(AudioStreamPipeline source)
        {
            var expectedFormat = AudioDevicesManager.ExpectedAudioFormat;
            var pipeLine = source.
                DetectEncryption().
                DetectEncoding(null).
                DetectSignalProcessing().
                DetectResampling(expectedFormat);
            return pipeLine;
        }

        protected override IAudioTrackController CreateController()
        {
            // Arguments are evaluated left to right on the dispatcher, so the output controller is
            // created first and the extensibility controller, possibly null, last.
            return new AudioTrackController(CreateOutController(), CreateInController(), CreateCursorController(), CreateExtensibilityController());
        }

        /// <summary>
        /// Called by base Dispose before the controller is disposed, so playback is paused before
        /// its handlers are detached.
        /// </summary>
        protected override void UninitalizeController()
        {
            Controller.Pause();
            Controller.Uninitalize();
        }
    }
}
