/*
 * Plug-in interface for a diagnostic that signals its completion through DiagnosticCompleted.
 */
using System;
using Core.Audio.Controllers;

namespace Core.Audio.Extensibility
{
    public interface IDiagnosticsExtensibilityInterface : IExtensibilityInterface
    {
        event EventHandler DiagnosticCompleted;
    }
}
