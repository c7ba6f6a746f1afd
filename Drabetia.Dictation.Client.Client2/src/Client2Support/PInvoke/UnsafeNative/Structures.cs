/*
 * Native-layout value types passed by reference to the Win32 imports in this namespace: a monitor
 * description, an ANSI version record with a fixed character buffer, a rectangle, a PCM wave
 * format and a wave buffer header. Fields follow the Windows order, and C# structs keep that order
 * when marshalled. MONITORINFO and OSVERSIONINFO are built through CreateInstance and copied
 * through Clone, so a version record owns its own character buffer.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using UpgradeHelpers.VB6.Utils;

namespace Client2Support.PInvoke.UnsafeNative
{
	[SuppressUnmanagedCodeSecurity]
	public static class Structures
	{
		public struct MONITORINFO
		{
			public int cbSize;

			public RECT rcMonitor;

			public RECT rcWork;

			public int dwFlags;

			private static void InitStruct(ref MONITORINFO result, bool init)
			{
			}

			/// <summary>
			/// Returns an all-zero value, so cbSize is still 0 when this returns.
			/// </summary>
			public static MONITORINFO CreateInstance()
			{
				MONITORINFO result = default(MONITORINFO);
				MONITORINFO.InitStruct(ref result, true);
				return result;
			}

			/// <summary>
			/// The struct holds only value-type fields, so this plain copy shares nothing with the
			/// source.
			/// </summary>
			public MONITORINFO Clone()
			{
				MONITORINFO result = this;
				MONITORINFO.InitStruct(ref result, false);
				return result;
			}
		}

		public struct OSVERSIONINFO
		{
			public int dwOSVersionInfoSize;

			public int dwMajorVersion;

			public int dwMinorVersion;

			public int dwBuildNumber;

			public int dwPlatformId;

			/// <summary>
			/// Marshalled inline as exactly 128 ANSI characters, so the array needs that length,
			/// which InitStruct provides.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
			private char[] _szCSDVersion;

			public string szCSDVersion
			{
				get
				{
					// With the 128-element buffer from InitStruct, the result is always 128
					// characters long, trailing NULs included.
					return new string(this._szCSDVersion);
				}
				set
				{
					MemoryHelper.CopyValueToArray(this._szCSDVersion, value);
				}
			}

			private static void InitStruct(ref OSVERSIONINFO result, bool init)
			{
				// Replaces whatever array the copy holds with a new 128-element one; the init flag
				// is not read.
				result._szCSDVersion = new char[128];
			}

			public static OSVERSIONINFO CreateInstance()
			{
				OSVERSIONINFO result = default(OSVERSIONINFO);
				OSVERSIONINFO.InitStruct(ref result, true);
				return result;
			}

			public OSVERSIONINFO Clone()
			{
				OSVERSIONINFO result = this;
				OSVERSIONINFO.InitStruct(ref result, false);
				// `result = this` copied only the array reference, so the new array plus this copy
				// keep the clone from sharing a buffer with the source.
				Array.Copy(this._szCSDVersion, result._szCSDVersion, 128);
				return result;
			}
		}

		public struct RECT
		{
			public int Left;

			public int Top;

			public int Right;

			/// <summary>
			/// Width is Right minus Left: Left 100 and Right 740 give 640.
			/// </summary>
			public int Bottom;
		}

		public struct WAVEFORMAT
		{
			public short wFormatTag;

			public short nChannels;

			public int nSamplesPerSec;

			/// <summary>
			/// For PCM this is nSamplesPerSec times nBlockAlign: 11025 samples of 2 bytes give
			/// 22050.
			/// </summary>
			public int nAvgBytesPerSec;

			public short nBlockAlign;

			public short wBitsPerSample;

			public short cbSize;
		}

		public struct WAVEHDR
		{
			public int lpData;

			public int dwBufferLength;

			public int dwBytesRecorded;

			public int dwUser;

			public int dwFlags;

			public int dwLoops;

			public int lpNext;

			public int Reserved;
		}
	}
}
