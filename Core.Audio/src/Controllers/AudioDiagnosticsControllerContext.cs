/*
 * Diagnostics version of the controller context: its pipeline adds signal-processing and
 * diagnostics stages before resampling, and its controller is an AudioDiagnosticsController built
 * from the base helpers. On teardown it pauses acquisition, then detaches the controller's
 * handlers.
 */
using Core.Audio.Containers;
using Core.Audio.Pipes;
using Core.Audio.Formats;

namespace Core.Audio.Controllers
{
    internal class AudioDiagnosticsControllerContext : AudioControllerContextBase<IAudioDiagnosticsController>
    {
        internal AudioDiagnosticsControllerContext(AudioContainer audioContainer, IAudioDeviceController deviceController)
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
                DiagnosticsProcessing().
                DetectResampling(expectedFormat);
            return pipeLine;
        }
        protected override IAudioDiagnosticsController CreateController()
        {
            // The helpers run on the dispatcher in argument order (output, input, extensibility),
            // and the extensibility controller may be null.
            return new AudioDiagnosticsController(CreateOutController(), CreateInController(), CreateExtensibilityController());
        }

        /// <summary>
        /// Called by base Dispose before the controller is disposed: streaming is stopped first,
        /// then the stream event handlers are removed.
        /// </summary>
        protected override void UninitalizeController()
        {
            Controller.PauseDiagnostics();
            Controller.Uninitalize();
        }
    }
}
