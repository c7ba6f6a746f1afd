// NAudio members this part calls that no served NAudio version makes public (NAudio.WinMM 2.2.1
// names its winmm entry points in lower case; WaveCallbackInfo ships only in NAudio.WinForms, which
// is not served for net48; SimpleCompressor and AcmInterop are internal). Written here, in NAudio's
// namespaces, with only the members 016 uses.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NAudio.Wave
{
    public static class WaveInterop
    {
        /// <summary>
        /// WaveWindow.WndProc compares incoming window message numbers against these; any other
        /// message goes to default window handling.
        /// </summary>
        public enum WaveMessage
        {
            WaveInOpen = 0x3BE,
            WaveInClose = 0x3BF,
            WaveInData = 0x3C0,
            WaveOutClose = 0x3BC,
            WaveOutDone = 0x3BD,
            WaveOutOpen = 0x3BB
        }

        /// <summary>
        /// Has the shape of a winmm callback, but here only WaveWindow calls it, always with
        /// dwInstance and dwReserved as IntPtr.Zero and with wavhdr null for open and close
        /// messages.
        /// </summary>
        public delegate void WaveCallback(IntPtr hWaveOut, WaveMessage message, IntPtr dwInstance, WaveHeader wavhdr, IntPtr dwReserved);

        /// <summary>
        /// The four characters packed little-endian, as mmioStringToFOURCC does; computed here so
        /// that WAV headers read without winmm.
        /// </summary>
        public static int MmioStringToFOURCC(string s, int flags)
        {
            // flags is ignored and s must have at least four characters; "abcd" packs to
            // 0x64636261, with the first character in the low byte.
            return s[0] | (s[1] << 8) | (s[2] << 16) | (s[3] << 24);
        }

        /// <summary>
        /// EntryPoint gives the exact winmm export name, so the C# method names can differ from it.
        /// </summary>
        [DllImport("winmm.dll", EntryPoint = "waveInGetNumDevs")]
        public static extern int WaveInGetNumDevs();

        /// <summary>
        /// CharSet.Auto marshals the capabilities struct as Unicode on current Windows and lets the
        /// runtime bind to the wide-character export.
        /// </summary>
        [DllImport("winmm.dll", EntryPoint = "waveInGetDevCaps", CharSet = CharSet.Auto)]
        public static extern MmResult WaveInGetDevCaps(IntPtr deviceId, out WaveInCapabilities waveInCaps, int waveInCapsSize);

        [DllImport("winmm.dll", EntryPoint = "waveOutGetNumDevs")]
        public static extern int WaveOutGetNumDevs();

        [DllImport("winmm.dll", EntryPoint = "waveOutGetDevCaps", CharSet = CharSet.Auto)]
        public static extern MmResult WaveOutGetDevCaps(IntPtr deviceId, out WaveOutCapabilities waveOutCaps, int waveOutCapsSize);

        [DllImport("winmm.dll", EntryPoint = "waveOutReset")]
        public static extern MmResult WaveOutReset(IntPtr hWaveOut);

        [DllImport("winmm.dll", EntryPoint = "waveOutClose")]
        public static extern MmResult WaveOutClose(IntPtr hWaveOut);

        /// <summary>
        /// Takes a window handle as the callback target; with the window-callback flag in dwFlags,
        /// the driver posts messages to that window instead of calling a function.
        /// </summary>
        [DllImport("winmm.dll", EntryPoint = "waveOutOpen")]
        public static extern MmResult WaveOutOpenWindow(out IntPtr hWaveOut, IntPtr uDeviceID, WaveFormat lpFormat, IntPtr callbackWindowHandle, IntPtr dwInstance, int dwFlags);

        [DllImport("winmm.dll", EntryPoint = "waveInOpen")]
        public static extern MmResult WaveInOpenWindow(out IntPtr hWaveIn, IntPtr uDeviceID, WaveFormat lpFormat, IntPtr callbackWindowHandle, IntPtr dwInstance, int dwFlags);

        [DllImport("winmm.dll", EntryPoint = "waveInReset")]
        public static extern MmResult WaveInReset(IntPtr hWaveIn);

        [DllImport("winmm.dll", EntryPoint = "waveInClose")]
        public static extern MmResult WaveInClose(IntPtr hWaveIn);

        [DllImport("winmm.dll", EntryPoint = "waveInStart")]
        public static extern MmResult WaveInStart(IntPtr hWaveIn);

        [DllImport("winmm.dll", EntryPoint = "waveInStop")]
        public static extern MmResult WaveInStop(IntPtr hWaveIn);
    }

    /// <summary>
    /// Window callbacks for winmm: the driver posts its done/data/close messages to a hidden
    /// window on the thread that connects, which hands them to the connected callback.
    /// </summary>
    public class WaveCallbackInfo
    {
        /// <summary>
        /// Passed as dwFlags to both open calls to tell winmm that the callback argument is a
        /// window handle.
        /// </summary>
        private const int CallbackWindow = 0x10000;
        private WaveWindow _window;

        public static WaveCallbackInfo NewWindow()
        {
            return new WaveCallbackInfo();
        }

        /// <summary>
        /// Must run before WaveOutOpen or WaveInOpen, which read _window.Handle. The window belongs
        /// to the calling thread, and its messages reach WndProc only while that thread pumps
        /// messages.
        /// </summary>
        public void Connect(WaveInterop.WaveCallback callback)
        {
            _window = new WaveWindow(callback);
            // Default CreateParams give a plain window that is never shown and serves only as a
            // message target.
            _window.CreateHandle(new CreateParams());
        }

        /// <summary>
        /// The callback argument is not used; messages go to the callback given to Connect.
        /// </summary>
        public MmResult WaveOutOpen(out IntPtr waveOutHandle, int deviceNumber, WaveFormat waveFormat, WaveInterop.WaveCallback callback)
        {
            return WaveInterop.WaveOutOpenWindow(out waveOutHandle, (IntPtr)deviceNumber, waveFormat, _window.Handle, IntPtr.Zero, CallbackWindow);
        }

        public MmResult WaveInOpen(out IntPtr waveInHandle, int deviceNumber, WaveFormat waveFormat, WaveInterop.WaveCallback callback)
        {
            // Input and output devices opened through one instance share the window and callback;
            // the handle in each message tells them apart.
            return WaveInterop.WaveInOpenWindow(out waveInHandle, (IntPtr)deviceNumber, waveFormat, _window.Handle, IntPtr.Zero, CallbackWindow);
        }

        public void Disconnect()
        {
            // Calling this twice, or before Connect, does nothing; once the window is destroyed,
            // messages from a device that is still open have nowhere to go.
            if (_window == null) return;
            _window.DestroyHandle();
            _window = null;
        }

        private class WaveWindow : NativeWindow
        {
            private readonly WaveInterop.WaveCallback _callback;

            public WaveWindow(WaveInterop.WaveCallback callback)
            {
                _callback = callback;
            }

            protected override void WndProc(ref Message m)
            {
                var message = (WaveInterop.WaveMessage)m.Msg;
                switch (message)
                {
                    case WaveInterop.WaveMessage.WaveOutDone:
                    case WaveInterop.WaveMessage.WaveInData:
                        var header = new WaveHeader();
                        // The header pointer arrives in LParam; PtrToStructure fills a managed
                        // copy, so changes the callback makes to it do not reach native memory.
                        Marshal.PtrToStructure(m.LParam, header);
                        // WParam carries the handle of the device the message is about.
                        _callback(m.WParam, message, IntPtr.Zero, header, IntPtr.Zero);
                        break;
                    case WaveInterop.WaveMessage.WaveOutOpen:
                    case WaveInterop.WaveMessage.WaveOutClose:
                    case WaveInterop.WaveMessage.WaveInOpen:
                    case WaveInterop.WaveMessage.WaveInClose:
                        // Open and close messages carry no header, so the callback gets null.
                        _callback(m.WParam, message, IntPtr.Zero, null, IntPtr.Zero);
                        break;
                    default:
                        // Everything else, including ordinary window messages, keeps default
                        // window handling.
                        base.WndProc(ref m);
                        break;
                }
            }
        }
    }
}

namespace NAudio.Wave.Compression
{
    /// <summary>
    /// Values combine with | to name several format fields at once.
    /// </summary>
    [Flags]
    public enum AcmFormatSuggestFlags
    {
        FormatTag = 0x00010000,
        Channels = 0x00020000,
        SamplesPerSecond = 0x00040000,
        BitsPerSample = 0x00080000
    }

    public static class AcmInterop
    {
        /// <summary>
        /// The lower-case method name is the msacm32 export itself, so no EntryPoint is needed.
        /// LPStruct passes each WaveFormat by pointer, and In, Out copies what the driver writes
        /// back into destFormat.
        /// </summary>
        [DllImport("msacm32.dll")]
        public static extern MmResult acmFormatSuggest(IntPtr hAcmDriver, [In, MarshalAs(UnmanagedType.LPStruct)] WaveFormat sourceFormat,
            [In, Out, MarshalAs(UnmanagedType.LPStruct)] WaveFormat destFormat, int sizeDestFormat, AcmFormatSuggestFlags suggestFlags);
    }
}

namespace NAudio.Dsp
{
    /// <summary>
    /// A feed-forward stereo-linked compressor: the louder channel's level, in dB over the
    /// threshold, drives a gain reduction of (1 - 1/Ratio) that follows an attack/release
    /// envelope; MakeUpGain (dB) is added back.
    /// </summary>
    public class SimpleCompressor
    {
        private readonly double _sampleRate;
        private double _attackCoefficient;
        private double _releaseCoefficient;
        private double _attack;
        private double _release;
        private double _envelopeDb;

        public SimpleCompressor(double attackTime, double releaseTime, double sampleRate)
        {
            // _sampleRate is set first because the Attack and Release setters read it to compute
            // their coefficients.
            _sampleRate = sampleRate;
            Attack = attackTime;
            Release = releaseTime;
            Threshold = 0;
            // A Ratio of 1 makes the reduction factor 1 - 1/1 = 0, so a new compressor applies
            // only MakeUpGain, which starts at 0 dB.
            Ratio = 1;
        }

        public double MakeUpGain { get; set; }

        public double Threshold { get; set; }

        public double Ratio { get; set; }

        /// <summary>Attack time in milliseconds.</summary>
        public double Attack
        {
            get { return _attack; }
            // Per-sample smoothing factor for an attack time in ms: 10 ms at 44100 Hz gives
            // exp(-1000 / 441000) ≈ 0.9977. Times under 0.01 ms count as 0.01, so the division
            // never reaches zero.
            set { _attack = value; _attackCoefficient = Math.Exp(-1000.0 / (Math.Max(value, 0.01) * _sampleRate)); }
        }

        /// <summary>Release time in milliseconds.</summary>
        public double Release
        {
            get { return _release; }
            set { _release = value; _releaseCoefficient = Math.Exp(-1000.0 / (Math.Max(value, 0.01) * _sampleRate)); }
        }

        public void Process(ref double in1, ref double in2)
        {
            // The tiny offset keeps Log10 finite on silence; using the louder channel gives both
            // channels the same gain.
            var peak = Math.Max(Math.Abs(in1), Math.Abs(in2)) + 1e-30;
            var overDb = Math.Max(0.0, 20 * Math.Log10(peak) - Threshold);
            // The attack coefficient is used while the level over the threshold rises above the
            // envelope, and the release coefficient while it falls below.
            var coefficient = overDb > _envelopeDb ? _attackCoefficient : _releaseCoefficient;
            // Each sample moves the envelope a fraction (1 - coefficient) of the way toward
            // overDb.
            _envelopeDb = overDb + coefficient * (_envelopeDb - overDb);
            // With an envelope of 12 dB, a Ratio of 4 and a MakeUpGain of 3, this gives 3 - 12 ×
            // 0.75 = -6 dB, a linear gain of about 0.501.
            var gainDb = MakeUpGain - _envelopeDb * (1 - 1 / Ratio);
            var gain = Math.Pow(10, gainDb / 20);
            in1 *= gain;
            in2 *= gain;
        }
    }
}
