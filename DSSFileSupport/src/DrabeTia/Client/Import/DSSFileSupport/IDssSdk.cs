using System;

namespace DrabeTia.Client.Import.DSSFileSupport
{
    /// <summary>
    /// A dictation device maker's DSS file support: the header of the file last read, its
    /// decryption, conversion to wav and playback.
    /// </summary>
    public interface IDssSdk : IDisposable
    {
        event NeedPasswordEventHandler NeedPassword;

        bool dssSupported { get; }

        bool ReadHeader(string FilePath);

        string Author { get; }

        string JobType { get; }

        string Typist { get; }

        int Priority { get; }

        bool IsEncrypted { get; }

        string Notes { get; }

        bool Completed { get; }

        string UserField { get; }

        int JobNumber { get; }

        bool Decrypt(ref string TargetPath);

        bool ConvertToWave(string TargetPath);

        bool StartPlay();

        bool StopPlay();

        bool GetDeviceId(out string DeviceId);
    }
}
