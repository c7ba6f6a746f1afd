using System;

namespace DrabeTia.Client.Import.DSSFileSupport
{
    /// <summary>
    /// DSS and DS2 dictation files of a device: whether they are supported, their headers,
    /// decryption, conversion to wav and playback.
    /// </summary>
    public interface IDSSFileSupport : IDisposable
    {
        event NeedPasswordEventHandler NeedPassword;

        bool DssSupported(string sourceDevice);

        bool ReadHeader(string FilePath);

        string Author { get; }

        string JobType { get; }

        string Typist { get; }

        string UserField { get; }

        string Notes { get; }

        int Priority { get; }

        int JobNumber { get; }

        bool Completed { get; }

        bool IsEncrypted { get; }

        bool StartPlay();

        bool StopPlay();

        bool GetDeviceId(ref string DeviceId);

        bool Decrypt(ref string TargetPath);

        bool ConvertToWave(string TargetPath);
    }
}
