// Stand-in for DirectShowNET (the DirectShow COM interfaces and classes), with the members the DSS
// playback code calls. There is no DirectShow here: a filter graph builds, but rendering, running
// and seeking a stream answer E_NOTIMPL, as a graph without the needed filters would fail.
using System;

namespace DirectShowNET
{
    public enum PIN_DIRECTION
    {
        INPUT = 0,
        OUTPUT = 1
    }

    public enum AM_SEEKING
    {
        NoPositioning = 0,
        AbsolutePositioning = 1
    }

    public class AMMediaType
    {
    }

    public interface IPin
    {
        int QueryDirection(out PIN_DIRECTION pPinDir);
    }

    public interface IEnumPins
    {
        int Next(int cPins, IPin[] ppPins, out uint pcFetched);
    }

    public interface IBaseFilter
    {
        int EnumPins(out IEnumPins ppEnum);
    }

    public interface IFileSourceFilter
    {
        int Load(string pszFileName, AMMediaType pmt);
    }

    public interface IGraphBuilder
    {
        int AddFilter(IBaseFilter pFilter, string pName);

        int Connect(IPin ppinOut, IPin ppinIn);

        int Render(IPin ppinOut);

        int RenderFile(string lpwstrFile, string lpwstrPlayList);
    }

    public interface IMediaControl
    {
        int Run();

        int Stop();
    }

    public interface IMediaSeeking
    {
        int GetDuration(out long pDuration);

        int GetCurrentPosition(out long pCurrent);

        int SetPositions(ref long pCurrent, AM_SEEKING dwCurrentFlags, ref long pStop, AM_SEEKING dwStopFlags);
    }

    /// <summary>
    /// A filter's pins, handed out one at a time.
    /// </summary>
    public class PinEnumerator : IEnumPins
    {
        private readonly IPin[] pins;
        private int next;

        public PinEnumerator(params IPin[] pins)
        {
            this.pins = pins;
        }

        public int Next(int cPins, IPin[] ppPins, out uint pcFetched)
        {
            pcFetched = 0;
            while (pcFetched < cPins && next < pins.Length)
            {
                ppPins[pcFetched++] = pins[next++];
            }
            return pcFetched == cPins ? 0 : 1;
        }
    }

    /// <summary>
    /// A pin of a filter: one direction.
    /// </summary>
    public class FilterPin : IPin
    {
        private readonly PIN_DIRECTION direction;

        public FilterPin(PIN_DIRECTION direction)
        {
            this.direction = direction;
        }

        public int QueryDirection(out PIN_DIRECTION pPinDir)
        {
            pPinDir = direction;
            return 0;
        }
    }

    /// <summary>
    /// The file source filter: one output pin, the file it loads.
    /// </summary>
    public class AsyncReader : IBaseFilter, IFileSourceFilter
    {
        public string FileName { get; private set; }

        public int EnumPins(out IEnumPins ppEnum)
        {
            ppEnum = new PinEnumerator(new FilterPin(PIN_DIRECTION.OUTPUT));
            return 0;
        }

        public int Load(string pszFileName, AMMediaType pmt)
        {
            FileName = pszFileName;
            return System.IO.File.Exists(pszFileName) ? 0 : unchecked((int)0x80070002);
        }
    }

    /// <summary>
    /// The filter graph manager: it holds the filters added to it; connecting, rendering and
    /// playing need DirectShow and answer E_NOTIMPL.
    /// </summary>
    public class FilterGraph : IGraphBuilder, IMediaControl, IMediaSeeking
    {
        private const int E_NOTIMPL = unchecked((int)0x80004001);
        private readonly System.Collections.Generic.Dictionary<string, IBaseFilter> filters = new System.Collections.Generic.Dictionary<string, IBaseFilter>();

        public int AddFilter(IBaseFilter pFilter, string pName)
        {
            filters[pName ?? string.Empty] = pFilter;
            return 0;
        }

        public int Connect(IPin ppinOut, IPin ppinIn) { return E_NOTIMPL; }

        public int Render(IPin ppinOut) { return E_NOTIMPL; }

        public int RenderFile(string lpwstrFile, string lpwstrPlayList) { return E_NOTIMPL; }

        public int Run() { return E_NOTIMPL; }

        public int Stop() { return 0; }

        public int GetDuration(out long pDuration) { pDuration = 0; return E_NOTIMPL; }

        public int GetCurrentPosition(out long pCurrent) { pCurrent = 0; return E_NOTIMPL; }

        public int SetPositions(ref long pCurrent, AM_SEEKING dwCurrentFlags, ref long pStop, AM_SEEKING dwStopFlags) { return E_NOTIMPL; }
    }
}
