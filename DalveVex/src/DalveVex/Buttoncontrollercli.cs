/*
 * Bridges a managed API to a native button-controller object. ButtonController creates the native
 * controller through Module1, optionally passing it a native view of a managed ILogger, and
 * destroys it on Dispose. Two static mappers translate each shared enum (log level, return error,
 * environment, button, LED state, device parameter, device type) between the managed and native
 * definitions, and each falls back to a fixed value for anything unmatched. BCExceptionMapper
 * turns integer error codes 1 to 29 into prebuilt exception objects from the hierarchy rooted at
 * ButtonControllerCLIException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.IO;
using System.Diagnostics;
using DalveVex;

namespace DalveVex
{
	/// <summary>
	/// Root of every error type here, so one catch of this type covers every exception the mapper
	/// can return.
	/// </summary>
	public class ButtonControllerCLIException : Exception
	{
		/// <summary>
		/// Lets callers set their own message; the subclasses below each pass a fixed text instead.
		/// </summary>
		public ButtonControllerCLIException(string message) : base (message)
		{
		}
		
		/// <summary>
		/// The parameterless form falls back to a generic message.
		/// </summary>
		public ButtonControllerCLIException() : base ("ButtonController generic exception")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 1. Each subclass passes its own name, minus the Exception suffix, as
	/// the message, so this one's Message is "UnspecifiedError".
	/// </summary>
	public class UnspecifiedErrorException : ButtonControllerCLIException
	{
		public UnspecifiedErrorException() : base ("UnspecifiedError")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 2.
	/// </summary>
	public class InvalidArgumentException : ButtonControllerCLIException
	{
		public InvalidArgumentException() : base ("InvalidArgument")
		{
		}
	}
	
	/// <summary>
	/// Inside the DalveVex namespace, this name hides System.OutOfMemoryException. An unqualified
	/// reference here resolves to this wrapper type, not the runtime one.
	/// </summary>
	public class OutOfMemoryException : ButtonControllerCLIException
	{
		/// <summary>
		/// Mapped from error code 3.
		/// </summary>
		public OutOfMemoryException() : base ("OutOfMemory")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 4.
	/// </summary>
	public class OutOfDiskspaceException : ButtonControllerCLIException
	{
		public OutOfDiskspaceException() : base ("OutOfDiskspace")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 5.
	/// </summary>
	public class DeviceNotOpenException : ButtonControllerCLIException
	{
		public DeviceNotOpenException() : base ("DeviceNotOpen")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 6.
	/// </summary>
	public class DeviceNotClosedException : ButtonControllerCLIException
	{
		public DeviceNotClosedException() : base ("DeviceNotClosed")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 7.
	/// </summary>
	public class RealTimeViolationException : ButtonControllerCLIException
	{
		public RealTimeViolationException() : base ("RealTimeViolation")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 8.
	/// </summary>
	public class InternalAudioErrorException : ButtonControllerCLIException
	{
		public InternalAudioErrorException() : base ("InternalAudioError")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 9.
	/// </summary>
	public class InternalMixerErrorException : ButtonControllerCLIException
	{
		public InternalMixerErrorException() : base ("InternalMixerError")
		{
		}
	}
	
	/// <summary>
	/// Hides System.IO.FileNotFoundException for unqualified use inside DalveVex. The file imports
	/// System.IO, but the namespace's own type wins.
	/// </summary>
	public class FileNotFoundException : ButtonControllerCLIException
	{
		/// <summary>
		/// Mapped from error code 10.
		/// </summary>
		public FileNotFoundException() : base ("FileNotFound")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 11.
	/// </summary>
	public class ConversionErrorException : ButtonControllerCLIException
	{
		public ConversionErrorException() : base ("ConversionError")
		{
		}
	}
	
	/// <summary>
	/// Hides System.NotSupportedException for unqualified use inside DalveVex.
	/// </summary>
	public class NotSupportedException : ButtonControllerCLIException
	{
		/// <summary>
		/// Mapped from error code 12.
		/// </summary>
		public NotSupportedException() : base ("NotSupported")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 13.
	/// </summary>
	public class ProcedureNotFoundException : ButtonControllerCLIException
	{
		public ProcedureNotFoundException() : base ("ProcedureNotFound")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 14.
	/// </summary>
	public class FailureActionStoppedException : ButtonControllerCLIException
	{
		public FailureActionStoppedException() : base ("FailureActionStopped")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 15.
	/// </summary>
	public class RecordingDeviceInUseException : ButtonControllerCLIException
	{
		public RecordingDeviceInUseException() : base ("RecordingDeviceInUse")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 16.
	/// </summary>
	public class PlaybackDeviceInUseException : ButtonControllerCLIException
	{
		public PlaybackDeviceInUseException() : base ("PlaybackDeviceInUse")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 17.
	/// </summary>
	public class NotSupportedByAudioDeviceException : ButtonControllerCLIException
	{
		public NotSupportedByAudioDeviceException() : base ("NotSupportedByAudioDevice")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 18.
	/// </summary>
	public class AudioDeviceNotAvailableException : ButtonControllerCLIException
	{
		public AudioDeviceNotAvailableException() : base ("AudioDeviceNotAvailable")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 19.
	/// </summary>
	public class IncorrectEnvironmentException : ButtonControllerCLIException
	{
		public IncorrectEnvironmentException() : base ("IncorrectEnvironment")
		{
		}
	}
	
	/// <summary>
	/// Hides System.NotImplementedException for unqualified use inside DalveVex. A bare "throw new
	/// NotImplementedException()" in this namespace creates this type.
	/// </summary>
	public class NotImplementedException : ButtonControllerCLIException
	{
		/// <summary>
		/// Mapped from error code 20.
		/// </summary>
		public NotImplementedException() : base ("NotImplemented")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 21.
	/// </summary>
	public class NotInstalledException : ButtonControllerCLIException
	{
		public NotInstalledException() : base ("NotInstalled")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 22.
	/// </summary>
	public class OperationNotAllowedInRecordingStateException : ButtonControllerCLIException
	{
		public OperationNotAllowedInRecordingStateException() : base ("OperationNotAllowedInRecordingState")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 23.
	/// </summary>
	public class OperationNotAllowedInPlayingStateException : ButtonControllerCLIException
	{
		public OperationNotAllowedInPlayingStateException() : base ("OperationNotAllowedInPlayingState")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 24.
	/// </summary>
	public class DeviceNotConnectedException : ButtonControllerCLIException
	{
		public DeviceNotConnectedException() : base ("DeviceNotConnected")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 25.
	/// </summary>
	public class NotInitializedException : ButtonControllerCLIException
	{
		public NotInitializedException() : base ("NotInitialized")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 26.
	/// </summary>
	public class InvalidClientIdException : ButtonControllerCLIException
	{
		public InvalidClientIdException() : base ("InvalidClientId")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 27.
	/// </summary>
	public class NotPermittedException : ButtonControllerCLIException
	{
		public NotPermittedException() : base ("NotPermitted")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 28.
	/// </summary>
	public class LockedScreenException : ButtonControllerCLIException
	{
		public LockedScreenException() : base ("LockedScreen")
		{
		}
	}
	
	/// <summary>
	/// Mapped from error code 29.
	/// </summary>
	public class DeviceNotStoppedException : ButtonControllerCLIException
	{
		public DeviceNotStoppedException() : base ("DeviceNotStopped")
		{
		}
	}
	
	/// <summary>
	/// Translates integer error codes into exception objects. The map is built once in the
	/// constructor and holds one instance per code, so GetException(5) returns the same
	/// DeviceNotOpenException object on every call. Anything set on that object, such as its stack
	/// trace after a throw, carries over between uses.
	/// </summary>
	public class BCExceptionMapper : IDisposable
	{
		/// <summary>
		/// Keys run contiguously from 1 to 29; there is no entry for 0 or for negative codes.
		/// </summary>
		private Dictionary<int, ButtonControllerCLIException> exceptionMap;

		public BCExceptionMapper()
		{
			CreateMap();
		}

		/// <summary>
		/// Both release paths are empty because the mapper owns only a managed dictionary, which
		/// the garbage collector reclaims.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				this.ReleaseManaged();
			} else {
				this.ReleaseUnmanaged();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void ReleaseManaged()
		{
		}

		private void ReleaseUnmanaged()
		{
		}

		/// <summary>
		/// Returns the mapped exception rather than throwing it, leaving the throw to the caller. A
		/// code outside 1..29, such as 0 or 30, has no key, so the dictionary indexer throws
		/// KeyNotFoundException instead.
		/// </summary>
		public ButtonControllerCLIException GetException(int errorCode)
		{
			return exceptionMap[errorCode];
		}

		/// <summary>
		/// Codes are tied to types by explicit keys, so each key must stay aligned with whatever
		/// numbering produces the codes; changing a key changes which exception that code yields.
		/// </summary>
		private void CreateMap()
		{
			exceptionMap = new Dictionary<int, ButtonControllerCLIException>();
			exceptionMap[1] = new UnspecifiedErrorException();
			exceptionMap[2] = new InvalidArgumentException();
			exceptionMap[3] = new OutOfMemoryException();
			exceptionMap[4] = new OutOfDiskspaceException();
			exceptionMap[5] = new DeviceNotOpenException();
			exceptionMap[6] = new DeviceNotClosedException();
			exceptionMap[7] = new RealTimeViolationException();
			exceptionMap[8] = new InternalAudioErrorException();
			exceptionMap[9] = new InternalMixerErrorException();
			exceptionMap[10] = new FileNotFoundException();
			exceptionMap[11] = new ConversionErrorException();
			exceptionMap[12] = new NotSupportedException();
			exceptionMap[13] = new ProcedureNotFoundException();
			exceptionMap[14] = new FailureActionStoppedException();
			exceptionMap[15] = new RecordingDeviceInUseException();
			exceptionMap[16] = new PlaybackDeviceInUseException();
			exceptionMap[17] = new NotSupportedByAudioDeviceException();
			exceptionMap[18] = new AudioDeviceNotAvailableException();
			exceptionMap[19] = new IncorrectEnvironmentException();
			exceptionMap[20] = new NotImplementedException();
			exceptionMap[21] = new NotInstalledException();
			exceptionMap[22] = new OperationNotAllowedInRecordingStateException();
			exceptionMap[23] = new OperationNotAllowedInPlayingStateException();
			exceptionMap[24] = new DeviceNotConnectedException();
			exceptionMap[25] = new NotInitializedException();
			exceptionMap[26] = new InvalidClientIdException();
			exceptionMap[27] = new NotPermittedException();
			exceptionMap[28] = new LockedScreenException();
			exceptionMap[29] = new DeviceNotStoppedException();
		}

		/// <summary>
		/// Runs only if Dispose was never called, since Dispose suppresses finalization, and it
		/// reaches only the empty ReleaseUnmanaged.
		/// </summary>
		~BCExceptionMapper()
		{
			this.Dispose(false);
		}
	}
}

namespace DalveVex
{
	/// <summary>
	/// Converts managed enum values to their native counterparts with one static method per enum.
	/// The instance members do no work, so the methods can be used without creating or disposing an
	/// instance.
	/// </summary>
	public class ManagedToUnmanagedMapper : IDisposable
	{
		public ManagedToUnmanagedMapper()
		{
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				this.ReleaseManaged();
			} else {
				this.ReleaseUnmanaged();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void ReleaseManaged()
		{
		}

		private void ReleaseUnmanaged()
		{
		}

		/// <summary>
		/// Any value outside the five named cases, such as an integer cast to LogLevel, falls
		/// through to the native None level, the same result as LogLevel.None.
		/// </summary>
		public static Nuance.Capture.Internal.LogLevel GetLogLevel(LogLevel managedLogLevel)
		{
			switch (managedLogLevel)
			{
			case LogLevel.Error:
				return Nuance.Capture.Internal.LogLevel.PUMA_LogLevel_Error;

			case LogLevel.Warning:
				return Nuance.Capture.Internal.LogLevel.PUMA_LogLevel_Warning;

			case LogLevel.Info:
				return Nuance.Capture.Internal.LogLevel.PUMA_LogLevel_Info;

			case LogLevel.Trace:
				return Nuance.Capture.Internal.LogLevel.PUMA_LogLevel_Trace;

			case LogLevel.None:
				return Nuance.Capture.Internal.LogLevel.PUMA_LogLevel_None;
			}
			return Nuance.Capture.Internal.LogLevel.PUMA_LogLevel_None;
		}

		/// <summary>
		/// Only the cases that return explicitly keep their meaning. Every other managed value,
		/// including the ones that break out of the switch, reaches the final return and is sent as
		/// UnspecifiedError.
		/// </summary>
		public static Nuance.Capture.Internal.RetError GetRetError(RetError managedError)
		{
			switch (managedError)
			{
			case RetError.NoError:
				return Nuance.Capture.Internal.RetError.PUMA_RetError_NoError;

			case RetError.UnspecifiedError:
				return Nuance.Capture.Internal.RetError.PUMA_RetError_UnspecifiedError;

			case RetError.InvalidArgument:
				return Nuance.Capture.Internal.RetError.PUMA_RetError_InvalidArgument;

			case RetError.OutOfMemory:
				return Nuance.Capture.Internal.RetError.PUMA_RetError_OutOfMemory;

			case RetError.OutOfDiskspace:
				return Nuance.Capture.Internal.RetError.PUMA_RetError_OutOfDiskspace;

			case RetError.DeviceNotOpen:
				return Nuance.Capture.Internal.RetError.PUMA_RetError_DeviceNotOpen;

			default:
				break;
			}
			return Nuance.Capture.Internal.RetError.PUMA_RetError_UnspecifiedError;
		}

		/// <summary>
		/// Anything other than the four named environments falls back to Local.
		/// </summary>
		public static Nuance.Capture.Internal.Environment GetEnvironment(Environment managedEnvironment)
		{
			switch (managedEnvironment)
			{
			case Environment.Local:
				return Nuance.Capture.Internal.Environment.Local;

			case Environment.Citrix:
				return Nuance.Capture.Internal.Environment.Citrix;

			case Environment.RDS:
				return Nuance.Capture.Internal.Environment.RDS;

			case Environment.VMware:
				return Nuance.Capture.Internal.Environment.VMware;
			}
			return Nuance.Capture.Internal.Environment.Local;
		}

		/// <summary>
		/// Maps each of the eighteen named buttons one to one. Any other value becomes Unspecified,
		/// the same result as Button.Unspecified itself.
		/// </summary>
		public static Nuance.Capture.Internal.Button GetButton(Button managedButton)
		{
			switch (managedButton)
			{
			case Button.Unspecified:
				return Nuance.Capture.Internal.Button.Unspecified;

			case Button.Stop:
				return Nuance.Capture.Internal.Button.Stop;

			case Button.Record:
				return Nuance.Capture.Internal.Button.Record;

			case Button.Play:
				return Nuance.Capture.Internal.Button.Play;

			case Button.PlayStopToggle:
				return Nuance.Capture.Internal.Button.PlayStopToggle;

			case Button.Trigger:
				return Nuance.Capture.Internal.Button.Trigger;

			case Button.Instruction:
				return Nuance.Capture.Internal.Button.Instruction;

			case Button.Insert:
				return Nuance.Capture.Internal.Button.Insert;

			case Button.EOL:
				return Nuance.Capture.Internal.Button.EOL;

			case Button.FastRewind:
				return Nuance.Capture.Internal.Button.FastRewind;

			case Button.FastForward:
				return Nuance.Capture.Internal.Button.FastForward;

			case Button.Command:
				return Nuance.Capture.Internal.Button.Command;

			case Button.Function1:
				return Nuance.Capture.Internal.Button.Function1;

			case Button.Function2:
				return Nuance.Capture.Internal.Button.Function2;

			case Button.Function3:
				return Nuance.Capture.Internal.Button.Function3;

			case Button.Function4:
				return Nuance.Capture.Internal.Button.Function4;

			case Button.Smart1:
				return Nuance.Capture.Internal.Button.Smart1;

			case Button.Smart2:
				return Nuance.Capture.Internal.Button.Smart2;
			}
			return Nuance.Capture.Internal.Button.Unspecified;
		}

		/// <summary>
		/// Maps each of the twelve named states one to one; unmatched values fall back to
		/// Unspecified.
		/// </summary>
		public static Nuance.Capture.Internal.LEDState GetLEDState(LEDState managedLEDState)
		{
			switch (managedLEDState)
			{
			case LEDState.Unspecified:
				return Nuance.Capture.Internal.LEDState.Unspecified;

			case LEDState.Default:
				return Nuance.Capture.Internal.LEDState.Default;

			case LEDState.Stop:
				return Nuance.Capture.Internal.LEDState.Stop;

			case LEDState.Play:
				return Nuance.Capture.Internal.LEDState.Play;

			case LEDState.FastForward:
				return Nuance.Capture.Internal.LEDState.FastForward;

			case LEDState.FastRewind:
				return Nuance.Capture.Internal.LEDState.FastRewind;

			case LEDState.RecordInsert:
				return Nuance.Capture.Internal.LEDState.RecordInsert;

			case LEDState.Record:
				return Nuance.Capture.Internal.LEDState.Record;

			case LEDState.RecordInsertBlink:
				return Nuance.Capture.Internal.LEDState.RecordInsertBlink;

			case LEDState.RecordBlink:
				return Nuance.Capture.Internal.LEDState.RecordBlink;

			case LEDState.Cmd:
				return Nuance.Capture.Internal.LEDState.Cmd;

			case LEDState.CmdBlink:
				return Nuance.Capture.Internal.LEDState.CmdBlink;
			}
			return Nuance.Capture.Internal.LEDState.Unspecified;
		}

		/// <summary>
		/// Unlike the other mappers, the fallback here is not a neutral value. An unmatched
		/// parameter is sent as BarcodeString, so a parameter added to the managed enum without a
		/// case here would reach the native side as the barcode setting.
		/// </summary>
		public static Nuance.Capture.Internal.ControlDeviceParam GetDeviceParam(ControlDeviceParam managedDeviceParam)
		{
			switch (managedDeviceParam)
			{
			case ControlDeviceParam.FootControlHandsFreeMode:
				return Nuance.Capture.Internal.ControlDeviceParam.FootControlHandsFreeMode;

			case ControlDeviceParam.BarcodeString:
				return Nuance.Capture.Internal.ControlDeviceParam.BarcodeString;
			}
			return Nuance.Capture.Internal.ControlDeviceParam.BarcodeString;
		}

		/// <summary>
		/// Unmatched device types fall back to Microphone.
		/// </summary>
		public static Nuance.Capture.Internal.ControlDeviceType GetControlDeviceType(ControlDeviceType managedControlDeviceType)
		{
			switch (managedControlDeviceType)
			{
			case ControlDeviceType.Microphone:
				return Nuance.Capture.Internal.ControlDeviceType.Microphone;

			case ControlDeviceType.FootControl:
				return Nuance.Capture.Internal.ControlDeviceType.FootControl;

			case ControlDeviceType.PowerMicMobile:
				return Nuance.Capture.Internal.ControlDeviceType.PowerMicMobile;
			}
			return Nuance.Capture.Internal.ControlDeviceType.Microphone;
		}

		/// <summary>
		/// Runs only when Dispose was skipped; both release paths are empty.
		/// </summary>
		~ManagedToUnmanagedMapper()
		{
			this.Dispose(false);
		}
	}
	
	/// <summary>
	/// Reverse direction of ManagedToUnmanagedMapper. Each static method converts a native enum
	/// value back to the managed one with the same fallbacks, so a round trip through both mappers
	/// returns each explicitly mapped value unchanged.
	/// </summary>
	public class UnmanagedToManagedMapper : IDisposable
	{
		public UnmanagedToManagedMapper()
		{
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				this.ReleaseManaged();
			} else {
				this.ReleaseUnmanaged();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void ReleaseManaged()
		{
		}

		private void ReleaseUnmanaged()
		{
		}

		/// <summary>
		/// Unknown native levels become None.
		/// </summary>
		public static LogLevel GetLogLevel(Nuance.Capture.Internal.LogLevel unmanagedLogLevel)
		{
			switch (unmanagedLogLevel)
			{
			case Nuance.Capture.Internal.LogLevel.PUMA_LogLevel_None:
				return LogLevel.None;

			case Nuance.Capture.Internal.LogLevel.PUMA_LogLevel_Error:
				return LogLevel.Error;

			case Nuance.Capture.Internal.LogLevel.PUMA_LogLevel_Warning:
				return LogLevel.Warning;

			case Nuance.Capture.Internal.LogLevel.PUMA_LogLevel_Info:
				return LogLevel.Info;

			case Nuance.Capture.Internal.LogLevel.PUMA_LogLevel_Trace:
				return LogLevel.Trace;
			}
			return LogLevel.None;
		}

		/// <summary>
		/// As in the managed-to-native direction, any native code other than the explicitly
		/// returned ones comes back as UnspecifiedError.
		/// </summary>
		public static RetError GetRetError(Nuance.Capture.Internal.RetError unmanagedError)
		{
			switch (unmanagedError)
			{
			case Nuance.Capture.Internal.RetError.PUMA_RetError_NoError:
				return RetError.NoError;

			case Nuance.Capture.Internal.RetError.PUMA_RetError_UnspecifiedError:
				return RetError.UnspecifiedError;

			case Nuance.Capture.Internal.RetError.PUMA_RetError_InvalidArgument:
				return RetError.InvalidArgument;

			case Nuance.Capture.Internal.RetError.PUMA_RetError_OutOfMemory:
				return RetError.OutOfMemory;

			case Nuance.Capture.Internal.RetError.PUMA_RetError_OutOfDiskspace:
				return RetError.OutOfDiskspace;

			case Nuance.Capture.Internal.RetError.PUMA_RetError_DeviceNotOpen:
				return RetError.DeviceNotOpen;

			default:
				break;
			}
			return RetError.UnspecifiedError;
		}

		/// <summary>
		/// Unknown native environments become Local.
		/// </summary>
		public static Environment GetEnvironment(Nuance.Capture.Internal.Environment unmanagedEnvironment)
		{
			switch (unmanagedEnvironment)
			{
			case Nuance.Capture.Internal.Environment.Local:
				return Environment.Local;

			case Nuance.Capture.Internal.Environment.Citrix:
				return Environment.Citrix;

			case Nuance.Capture.Internal.Environment.RDS:
				return Environment.RDS;

			case Nuance.Capture.Internal.Environment.VMware:
				return Environment.VMware;
			}
			return Environment.Local;
		}

		/// <summary>
		/// Unknown native buttons become Unspecified, so Unspecified may stand either for the
		/// native Unspecified or for an unmapped native button.
		/// </summary>
		public static Button GetButton(Nuance.Capture.Internal.Button unmanagedButton)
		{
			switch (unmanagedButton)
			{
			case Nuance.Capture.Internal.Button.Unspecified:
				return Button.Unspecified;

			case Nuance.Capture.Internal.Button.Stop:
				return Button.Stop;

			case Nuance.Capture.Internal.Button.Record:
				return Button.Record;

			case Nuance.Capture.Internal.Button.Play:
				return Button.Play;

			case Nuance.Capture.Internal.Button.PlayStopToggle:
				return Button.PlayStopToggle;

			case Nuance.Capture.Internal.Button.Trigger:
				return Button.Trigger;

			case Nuance.Capture.Internal.Button.Instruction:
				return Button.Instruction;

			case Nuance.Capture.Internal.Button.Insert:
				return Button.Insert;

			case Nuance.Capture.Internal.Button.EOL:
				return Button.EOL;

			case Nuance.Capture.Internal.Button.FastRewind:
				return Button.FastRewind;

			case Nuance.Capture.Internal.Button.FastForward:
				return Button.FastForward;

			case Nuance.Capture.Internal.Button.Command:
				return Button.Command;

			case Nuance.Capture.Internal.Button.Function1:
				return Button.Function1;

			case Nuance.Capture.Internal.Button.Function2:
				return Button.Function2;

			case Nuance.Capture.Internal.Button.Function3:
				return Button.Function3;

			case Nuance.Capture.Internal.Button.Function4:
				return Button.Function4;

			case Nuance.Capture.Internal.Button.Smart1:
				return Button.Smart1;

			case Nuance.Capture.Internal.Button.Smart2:
				return Button.Smart2;
			}
			return Button.Unspecified;
		}

		/// <summary>
		/// Unknown native LED states become Unspecified.
		/// </summary>
		public static LEDState GetLEDState(Nuance.Capture.Internal.LEDState unmanagedLEDState)
		{
			switch (unmanagedLEDState)
			{
			case Nuance.Capture.Internal.LEDState.Unspecified:
				return LEDState.Unspecified;

			case Nuance.Capture.Internal.LEDState.Default:
				return LEDState.Default;

			case Nuance.Capture.Internal.LEDState.Stop:
				return LEDState.Stop;

			case Nuance.Capture.Internal.LEDState.Play:
				return LEDState.Play;

			case Nuance.Capture.Internal.LEDState.FastForward:
				return LEDState.FastForward;

			case Nuance.Capture.Internal.LEDState.FastRewind:
				return LEDState.FastRewind;

			case Nuance.Capture.Internal.LEDState.RecordInsert:
				return LEDState.RecordInsert;

			case Nuance.Capture.Internal.LEDState.Record:
				return LEDState.Record;

			case Nuance.Capture.Internal.LEDState.RecordInsertBlink:
				return LEDState.RecordInsertBlink;

			case Nuance.Capture.Internal.LEDState.RecordBlink:
				return LEDState.RecordBlink;

			case Nuance.Capture.Internal.LEDState.Cmd:
				return LEDState.Cmd;

			case Nuance.Capture.Internal.LEDState.CmdBlink:
				return LEDState.CmdBlink;
			}
			return LEDState.Unspecified;
		}

		/// <summary>
		/// Unknown native parameters become BarcodeString, mirroring the managed-to-native
		/// fallback.
		/// </summary>
		public static ControlDeviceParam GetDeviceParam(Nuance.Capture.Internal.ControlDeviceParam unmanagedDeviceParam)
		{
			switch (unmanagedDeviceParam)
			{
			case Nuance.Capture.Internal.ControlDeviceParam.FootControlHandsFreeMode:
				return ControlDeviceParam.FootControlHandsFreeMode;

			case Nuance.Capture.Internal.ControlDeviceParam.BarcodeString:
				return ControlDeviceParam.BarcodeString;
			}
			return ControlDeviceParam.BarcodeString;
		}

		/// <summary>
		/// Unknown native device types become Microphone.
		/// </summary>
		public static ControlDeviceType GetControlDeviceType(Nuance.Capture.Internal.ControlDeviceType unmanagedControlDeviceType)
		{
			switch (unmanagedControlDeviceType)
			{
			case Nuance.Capture.Internal.ControlDeviceType.Microphone:
				return ControlDeviceType.Microphone;

			case Nuance.Capture.Internal.ControlDeviceType.FootControl:
				return ControlDeviceType.FootControl;

			case Nuance.Capture.Internal.ControlDeviceType.PowerMicMobile:
				return ControlDeviceType.PowerMicMobile;
			}
			return ControlDeviceType.Microphone;
		}

		~UnmanagedToManagedMapper()
		{
			this.Dispose(false);
		}
	}

	/// <summary>
	/// Immutable payload for a button press: the button and the kind of device it came from, both
	/// fixed at construction.
	/// </summary>
	public class ButtonPressedEventArgs : EventArgs
	{
		private Button button;

		private ControlDeviceType source;

		public ButtonPressedEventArgs(Button button, ControlDeviceType source)
		{
			this.button = button;
			this.source = source;
		}

		public Button Button
		{
			get
			{
				return this.button;
			}
		}

		public ControlDeviceType Source
		{
			get
			{
				return this.source;
			}
		}
	}

	/// <summary>
	/// Same shape as ButtonPressedEventArgs, used for the release of a button.
	/// </summary>
	public class ButtonReleasedEventArgs : EventArgs
	{
		private Button button;

		private ControlDeviceType source;

		public ButtonReleasedEventArgs(Button button, ControlDeviceType source)
		{
			this.button = button;
			this.source = source;
		}

		public Button Button
		{
			get
			{
				return this.button;
			}
		}

		public ControlDeviceType Source
		{
			get
			{
				return this.source;
			}
		}
	}

	/// <summary>
	/// Carries the scanned barcode text exactly as passed in; a null is stored and returned as is.
	/// </summary>
	public class BarCodeScannedEventArgs : EventArgs
	{
		private string barCode;

		public BarCodeScannedEventArgs(string barCode)
		{
			this.barCode = barCode;
		}

		public string CarCode
		{
			get
			{
				return this.barCode;
			}
		}
	}

	/// <summary>
	/// Holds the error as a long, while IControlNotifySink.OnError receives an int; every int value
	/// fits without loss.
	/// </summary>
	public class ErrorEventArgs : EventArgs
	{
		private long error;

		public ErrorEventArgs(long error)
		{
			this.error = error;
		}

		public long Error
		{
			get
			{
				return this.error;
			}
		}
	}

	/// <summary>
	/// Abstract base that callers subclass to receive log output. ButtonController wraps an
	/// instance in LoggerBridgeManaged so the native side can reach it, and subclasses must
	/// implement both members.
	/// </summary>
	public abstract class ILogger
	{
		public ILogger()
		{
		}

		public abstract LogLevel LogLevel();

		/// <summary>
		/// Receives one entry with its level and the module, class, method and line number it is
		/// attributed to.
		/// </summary>
		public abstract void Log(LogLevel logLevel, string module, string message, string className, string methodName, int lineNumber);
	}

	/// <summary>
	/// Abstract callback target for controller notifications. The press, release, barcode and error
	/// callbacks must be overridden, while the device-added and device-removed callbacks default to
	/// doing nothing.
	/// </summary>
	public abstract class IControlNotifySink
	{
		public IControlNotifySink()
		{
		}

		public abstract void OnButtonPressed(Button button, ControlDeviceType source);

		public abstract void OnButtonReleased(Button button, ControlDeviceType source);

		public abstract void OnBarCodeScanned(string barCode);

		public abstract void OnError(int error);

		public virtual void OnDeviceAdded(ControlDeviceType source)
		{
		}

		public virtual void OnDeviceRemoved(ControlDeviceType source)
		{
		}
	}

	/// <summary>
	/// Owns one native controller object for its lifetime: the constructor creates it and Dispose
	/// destroys it.
	/// </summary>
	public class ButtonController : IDisposable
	{
		/// <summary>
		/// Raw pointer returned by Module1.CreateButtonController; it is set to null once the
		/// object is destroyed.
		/// </summary>
		private unsafe Nuance.Capture.Internal.IButtonController* buttonController;

		/// <summary>
		/// Kept in a field so that the bridge, and the native logger view it hands out, stay
		/// referenced as long as the controller that was given that view.
		/// </summary>
		private LoggerBridgeManaged _loggerBridge;

		private BCExceptionMapper exceptionMapper;

		private NotifySinkBridgeManaged _notifySinkBridge;

		/// <summary>
		/// A null logger is allowed: no bridge is created, and the native controller receives a
		/// null logger pointer.
		/// </summary>
		public unsafe ButtonController(ILogger logger)
		{
			this.exceptionMapper = new BCExceptionMapper();
			_notifySinkBridge = null;
			if (logger != null) {
				_loggerBridge = new LoggerBridgeManaged(logger);
			}
			// The bridge must exist before its native logger pointer is taken and passed to the
			// native factory on the next line.
			Nuance.Capture.Internal.ILogger* nativeLogger = _loggerBridge != null ? (Nuance.Capture.Internal.ILogger*)_loggerBridge.GetNativeLogger() : null;
			buttonController = Module1.CreateButtonController(nativeLogger);
		}

		/// <summary>
		/// Only the disposing path destroys the native controller. The finalizer path reaches the
		/// empty ReleaseUnmanaged, so the native object is released only through an explicit
		/// Dispose.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				this.DestroyNativeController();
			} else {
				this.ReleaseUnmanaged();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Nulls the pointer after destruction so the field no longer refers to the freed native
		/// object.
		/// </summary>
		private unsafe void DestroyNativeController()
		{
			Module1.DestroyButtonController(buttonController);
			buttonController = null;
		}

		private void ReleaseUnmanaged()
		{
		}

		~ButtonController()
		{
			this.Dispose(false);
		}
	}
}
