/*
 * Contract for running audio diagnostics: activate a diagnostic plug-in by type, start output or
 * input acquisition, pause, uninitialize, and learn of completion through DiagnosticCompleted.
 */
using Core.Audio.Data;
using Core.Audio.Extensibility;
using System;

namespace Core.Audio.Controllers
{
    public interface IAudioDiagnosticsController
    {
        event EventHandler DiagnosticCompleted;
        T ActivateDiagnostic<T>() where T : class, IDiagnosticsExtensibilityInterface;
        void StartOutputAcquisition();
        void StartInputAcquisition();
        void PauseDiagnostics();
        void Uninitalize();
        AudioState AudioState { get; }
    }
}
