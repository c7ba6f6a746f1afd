using System;
using System.Collections.Generic;

using System.Drawing;
using System.Runtime.InteropServices;

using Drabetia.Hardware.Olympus.DeviceData;
using Drabetia.Hardware.Olympus.DeviceData.Enums;
using Drabetia.Hardware.Olympus.Device.Interfaces;

namespace Drabetia.Hardware.Olympus.Device
{   
    /// <summary>
    /// [日] IOLDMOlympusDeviceInfoインターフェース経由で扱えるレコーダー情報クラスです。
    /// [英] It is a recorder information class to be able to treat by way of an IOLDMOlympusDeviceInfo interface.
    /// </summary>
	public class RecorderInformation : IDisposable
	{
		#region Variable
		private olydvmgr.IOLDMOlympusDeviceInfo					olympusInfoInterface		= null;
		private olydvmgr.IOLDMRecorderCoreInfo					recorderCoreInfoInterface	= null;
		private olydvmgr.IOLDMDisplaySupportInfo				displaySupportInfoInterface	= null;
		private olydvmgr.IOLDMPlaybackSupportInfo				playbackSupportInfoInterface= null;
		private olydvmgr.IOLDMRecordSupportInfo 				recordSupportInfoInterface	= null;
		private olydvmgr.IOLDMRecordVoiceGuidance 				recordVoiceGuidanceInterface= null;
		private olydvmgr.IOLDMRecordIconData 					recordIconDataInterface		= null;
		#endregion

        #region Constructor
		/// <summary>
		/// [日] コンストラクタで受け取ったIOLDMOlympusDeviceInfoインターフェースからその他の情報取得用インターフェースを生成します。
		/// [英] It generates an interface that gathers other information from the IOLDMOlympusDeviceInfo interface that was received in the constructor.
		/// </summary>
		/// <param name="olympusInfo">
		/// <para>[日] レコーダーから取得されたIOLDMOlympusDeviceInfoインターフェースのポインタ</para>
		/// <para>[英] A pointer of the IOLDMOlympusDeviceInfo interface who was gathered from the recorder</para>
		/// </param>
		public RecorderInformation(olydvmgr.IOLDMOlympusDeviceInfo olympusInfo)
		{
			// The device info interface is kept as given and is not released in Dispose; only the
			// interfaces queried from it are released here.
			this.olympusInfoInterface = olympusInfo;

			this.GetInterface();
		}

		/// <summary>
		/// [日] SDKからレコーダー情報を扱うためのインターフェースを取得します。
		/// [英] It gathers an interface for handling recorder information from the SDK.
		/// </summary>
		private void GetInterface()
		{
			// Without a device info interface no other interface can be queried, so every field
			// stays null and every Get method returns ErrorNoData.
			if(this.olympusInfoInterface == null) return;

			// The same pointer variable is reused for every query; each GetInterfaceFromSDK call
			// resets it to zero first, so a failed query never leaves the previous pointer behind.
			IntPtr nativeInterface					= (IntPtr)0;
			bool getStatus							= false;

			getStatus = this.GetInterfaceFromSDK(DeviceManagerID.IID_IOLDMRecorderCoreInfo, out nativeInterface);
			// Each interface is wrapped only when its query succeeded; an interface the recorder
			// does not expose stays null, and the matching Get method then returns ErrorNoData.
			if(getStatus && nativeInterface != (IntPtr)0) recorderCoreInfoInterface 	= (olydvmgr.IOLDMRecorderCoreInfo)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(nativeInterface);

			getStatus = this.GetInterfaceFromSDK(DeviceManagerID.IID_IOLDMDisplaySupportInfo, out nativeInterface);
			if(getStatus && nativeInterface != (IntPtr)0) displaySupportInfoInterface	= (olydvmgr.IOLDMDisplaySupportInfo)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(nativeInterface);
			
			getStatus = this.GetInterfaceFromSDK(DeviceManagerID.IID_IOLDMPlaybackSupportInfo, out nativeInterface);
			if(getStatus && nativeInterface != (IntPtr)0) playbackSupportInfoInterface 	= (olydvmgr.IOLDMPlaybackSupportInfo)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(nativeInterface);
			
			getStatus = this.GetInterfaceFromSDK(DeviceManagerID.IID_IOLDMRecordSupportInfo, out nativeInterface);
			if(getStatus && nativeInterface != (IntPtr)0) recordSupportInfoInterface 	= (olydvmgr.IOLDMRecordSupportInfo)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(nativeInterface);

			getStatus = this.GetInterfaceFromSDK(DeviceManagerID.IID_IOLDMRecordVoiceGuidance, out nativeInterface);
			if(getStatus && nativeInterface != (IntPtr)0) recordVoiceGuidanceInterface	= (olydvmgr.IOLDMRecordVoiceGuidance)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(nativeInterface);
			
			getStatus = this.GetInterfaceFromSDK(DeviceManagerID.IID_IOLDMRecordIconData, out nativeInterface);
			if(getStatus && nativeInterface != (IntPtr)0) recordIconDataInterface 		= (olydvmgr.IOLDMRecordIconData)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(nativeInterface);
		}

		/// <summary>
		/// [日] SDKから各情報取得用のインターフェースを取得します。
		/// [英] It gathers an interface for acquisition of each information from an SDK.
		/// </summary>
		/// <param name="id">
		/// <para>[日] 取得したいインターフェースのID</para>
		/// <para>[英] ID of the interface wants to gather</para>
		/// </param>
		/// <param name="ptr">
		/// <para>[日] 取得したインターフェースのポインタが格納されるポインタ</para>
		/// <para>[英] A pointer with which a pointer of the interface which I gathered is equipped</para>
		/// </param>
		private bool GetInterfaceFromSDK(Guid id, out IntPtr ptr)
		{
			ptr = (IntPtr)0;

			if(this.olympusInfoInterface == null) return false;

			try
			{
				// QueryODIInterface hands back a raw COM pointer; a zero pointer or any exception
				// is reported as false with ptr reset to zero, so callers only need to check the
				// returned flag.
				this.olympusInfoInterface.QueryODIInterface(ref id, out ptr);

				if(ptr == (IntPtr)0)
				{
					return false;
				}

				return true;
			}
			catch(Exception)
			{
				ptr = (IntPtr)0;
				return false;
			}
		}
		#endregion

		#region Method
		/// <summary>
		/// [日] SDKからレコーダーの型名を取得します。
		/// [英] The SDK gathers the model name of the recorder.
		/// </summary>
		/// <param name="modelName">
		/// <para>[日] 取得したレコーダーの型名が格納される文字列</para>
		/// <para>[英] A character string where a model name of the recorder who I gathered is equipped</para>
		/// </param>
		public ResultCode GetModelName(out string modelName)
		{
			modelName = "";

			if(this.recorderCoreInfoInterface == null) return ResultCode.ErrorNoData;

			// A null model name counts as no data rather than an empty name, so modelName stays
			// empty and Success is not returned.
			if(this.recorderCoreInfoInterface.ModelName == null)
			{
				return ResultCode.ErrorNoData;
			}

			modelName = this.recorderCoreInfoInterface.ModelName;

			// TrimEnd removes the trailing padding the SDK may leave on fixed-length names.
			if(modelName != null) modelName = modelName.TrimEnd();
			else modelName = "";

			return ResultCode.Success;
		}

		/// <summary>
		/// [日] SDKからレコーダーのコア情報を取得します。
		/// [英] The SDK gathers core information of the recorder.
		/// </summary>
		/// <param name="coreInfo">
		/// <para>[日] 取得したレコーダーのコア情報が格納される構造体のポインタ</para>
		/// <para>[英] A pointer of the structure where core information of the recorder who I gathered is equipped</para>
		/// </param>		
		public ResultCode GetRecorderCoreInfo(out RecorderCoreInfo coreInfo)
		{
			coreInfo = null;

			if(this.recorderCoreInfoInterface == null) return ResultCode.ErrorNoData;

			coreInfo					= new RecorderCoreInfo();
			coreInfo.version			= this.recorderCoreInfoInterface.Version;
			// The raw numbers are cast straight to enums, so a value the enum does not define is
			// kept as that number without any check.
			coreInfo.recorderCountry 	= (Country)this.recorderCoreInfoInterface.Country;
			coreInfo.maxFile			= this.recorderCoreInfoInterface.NumOfMaxFile;
			coreInfo.maxVoiceFolder		= this.recorderCoreInfoInterface.NumOfMaxVoiceFolder;
			coreInfo.maxMisicFolder		= this.recorderCoreInfoInterface.NumOfMaxMusicFolder;
			coreInfo.musicFuncInc		= this.recorderCoreInfoInterface.MusicFuncInf;
			coreInfo.numOfMusicFolder	= this.recorderCoreInfoInterface.NumOfSupportMusicFolderTree;

			// Unlike GetModelName, a missing model name or serial number here does not fail the
			// call; it is stored as an empty string so the rest of the core info is still
			// returned.
			if(this.recorderCoreInfoInterface.ModelName != null) 
			{
				coreInfo.modelName = this.recorderCoreInfoInterface.ModelName;
				if(coreInfo.modelName != null) coreInfo.modelName = coreInfo.modelName.TrimEnd();
				else coreInfo.modelName = "";
			}
			else 
			{
				coreInfo.modelName = "";
			}

			if(this.recorderCoreInfoInterface.SerialNumber != null) 
			{
				coreInfo.serialNumber = this.recorderCoreInfoInterface.SerialNumber;
				if(coreInfo.serialNumber != null) coreInfo.serialNumber = coreInfo.serialNumber.TrimEnd();
				else coreInfo.serialNumber = "";
			}
			else 
			{
				coreInfo.serialNumber = "";
			}

			coreInfo.venderID			= this.recorderCoreInfoInterface.VenderID;
			coreInfo.productIDMain		= this.recorderCoreInfoInterface.ProductIDMain;
			coreInfo.productIDSub		= this.recorderCoreInfoInterface.ProductIDSub;
			coreInfo.usbClassInf		= this.recorderCoreInfoInterface.USBClassInf;
			coreInfo.EncoderFormat		= this.recorderCoreInfoInterface.EncoderFormat;
			coreInfo.voiceFolderFormat	= this.recorderCoreInfoInterface.VoiceFolderForamt;
			coreInfo.musicFolderFormat	= this.recorderCoreInfoInterface.MusicFolderFormat;
			coreInfo.imageFormat		= this.recorderCoreInfoInterface.ImageFormat;
			coreInfo.optionInf			= this.recorderCoreInfoInterface.OptionInf;
			coreInfo.endian				= (EndianInf)this.recorderCoreInfoInterface.EndianInf;
			coreInfo.maxLCDContrast		= this.recorderCoreInfoInterface.MaxLCDContrast;
			coreInfo.maxVolume			= this.recorderCoreInfoInterface.MaxVolume;
			coreInfo.externalMic		= this.recorderCoreInfoInterface.ExternalMicInf;
			coreInfo.saveTimer			= this.recorderCoreInfoInterface.PowerSaveTimerSetting;
			coreInfo.language			= this.recorderCoreInfoInterface.LanguageInf;
			coreInfo.podcast			= this.recorderCoreInfoInterface.PodCastInf;

			// Only a value of exactly 1 maps to ButtonType.ButtonType; every other value,
			// including out-of-range ones, is treated as SliderType.
			if(this.recorderCoreInfoInterface.ButtonType == 1) coreInfo.buttonType = ButtonType.ButtonType;
			else coreInfo.buttonType = ButtonType.SliderType;

			coreInfo.saveButton			= (SaveButton)this.recorderCoreInfoInterface.SaveButton;

			coreInfo.supportSliderType	= this.recorderCoreInfoInterface.SupportSliderType;
			coreInfo.supportDSS			= this.recorderCoreInfoInterface.SupportDSSMode;
			coreInfo.supportUSB			= this.recorderCoreInfoInterface.SupportUSBMode;
			coreInfo.supportMediaChange	= this.recorderCoreInfoInterface.SupportMediaChange;
			coreInfo.beepEvent			= this.recorderCoreInfoInterface.SupportBeepEvent;
			coreInfo.supportDownloadFileType= this.recorderCoreInfoInterface.SupportDownloadFileType;
			coreInfo.supportPinPermissionTiming= this.recorderCoreInfoInterface.SupportPINPermissionTiming;
			coreInfo.maxPinPermission	= this.recorderCoreInfoInterface.NumOfMaxPINPermission;

			return ResultCode.Success;
		}

		/// <summary>
		/// [日] SDKからレコーダーのディスプレイ関係情報を取得します。
		/// [英] The SDK gathers display related information of the recorder.
		/// </summary>
		/// <param name="displayInfo">
		/// <para>[日] 取得したレコーダーのディスプレイ関係情報が格納される構造体のポインタ</para>
		/// <para>[英] A pointer of the structure where display related information of the recorder who I gathered is equipped</para>
		/// </param>
		public ResultCode GetDisplaySupportInfo(out DisplaySupportInfo displayInfo)
		{
			displayInfo = null;

			if(this.displaySupportInfoInterface == null) return ResultCode.ErrorNoData;

			displayInfo				= new DisplaySupportInfo();
			displayInfo.version		= this.displaySupportInfoInterface.Version;
			displayInfo.voicePlay	= this.displaySupportInfoInterface.VoiceModePlay;
			displayInfo.voiceRec	= this.displaySupportInfoInterface.VoiceModeRec;
			displayInfo.musicPlay	= this.displaySupportInfoInterface.MusicModePlay;

			return ResultCode.Success;
		}

		/// <summary>
		/// [日] SDKからレコーダーの再生関係情報を取得します。
		/// [英] The SDK gathers reproduction related information of the recorder.
		/// </summary>
		/// <param name="playbackInfo">
		/// <para>[日] 取得したレコーダーの再生関係情報が格納される構造体のポインタ</para>
		/// <para>[英] A pointer of the structure where reproduction related information of the recorder who I gathered is equipped</para>
		/// </param>
		public ResultCode GetPlaybackSupportInfo(out PlaybackSupportInfo playbackInfo)
		{
			playbackInfo = null;

			if(this.playbackSupportInfoInterface == null) return ResultCode.ErrorNoData;

			playbackInfo						= new PlaybackSupportInfo();
			playbackInfo.version				= this.playbackSupportInfoInterface.Version;
			playbackInfo.voicePlayMode			= this.playbackSupportInfoInterface.VoicePlayMode;
			playbackInfo.musicPlayMode			= this.playbackSupportInfoInterface.MusicPlayMode;
			// Speed values are cast to PlaySpeed without range checks; minPlaySpeed and
			// maxPlaySpeed are stored as reported.
			playbackInfo.nowSpeed				= (PlaySpeed)this.playbackSupportInfoInterface.PlaySpeed;
			playbackInfo.minPlaySpeed			= (PlaySpeed)this.playbackSupportInfoInterface.MinPlaySpeed;
			playbackInfo.maxPlaySpeed			= (PlaySpeed)this.playbackSupportInfoInterface.MaxPlaySpeed;
			playbackInfo.backSkipSetting		= this.playbackSupportInfoInterface.BackSkipSetting;
			playbackInfo.forwardSkipSetting		= this.playbackSupportInfoInterface.ForwardSkipSetting;
			playbackInfo.equalizerMode			= this.playbackSupportInfoInterface.EqualizerMode;
			playbackInfo.maxEqualizer			= this.playbackSupportInfoInterface.MaxEqualizer;
			playbackInfo.wowTechnology			= this.playbackSupportInfoInterface.WowTechnology;
			playbackInfo.alarmScheduleSetting	= this.playbackSupportInfoInterface.AlaramScheduleSetting;
			playbackInfo.alarmPattern			= this.playbackSupportInfoInterface.AlarmPattern;
			playbackInfo.supportAlarmSound		= this.playbackSupportInfoInterface.AlarmSound;

			// The loop length comes from the preallocated PlayOptionArbiterList, not from the SDK,
			// so the array size decides how many indexed entries are read.
			for(int i = 0; i < playbackInfo.PlayOptionArbiterList.Length; i++)
			{
				PlayOptionArbiter tmpPlayOption	= (PlayOptionArbiter)this.playbackSupportInfoInterface[(uint)i];
			
				playbackInfo.PlayOptionArbiterList[i] = tmpPlayOption;
			}

			playbackInfo.euphonyMode			= this.playbackSupportInfoInterface.SupportEuphonyMode;
			
			return ResultCode.Success;
		}
		
		/// <summary>
		/// [日] SDKからレコーダーの録音関係情報を取得します。
		/// [英] The SDK gathers sound recording related information of the recorder.
		/// </summary>
		/// <param name="recordInfo">
		/// <para>[日] 取得したレコーダーの録音関係情報が格納される構造体のポインタ</para>
		/// <para>[英] A pointer of the structure where sound recording related information of the recorder who I gathered is equipped</para>
		/// </param>
		public ResultCode GetRecordSupportInfo(out RecordSupportInfo recordInfo)
		{
			recordInfo = null;

			if(this.recordSupportInfoInterface == null) return ResultCode.ErrorNoData;

			recordInfo						= new RecordSupportInfo();
			recordInfo.version				= this.recordSupportInfoInterface.Version;
			recordInfo.recMode				= this.recordSupportInfoInterface.RecMode;
			recordInfo.recSensitivityMode	= this.recordSupportInfoInterface.RecSensitivityMode;
			recordInfo.recFunction			= this.recordSupportInfoInterface.SupportRecMode;
			recordInfo.recTimerSetting		= this.recordSupportInfoInterface.RecTimerSetting;
		
			return ResultCode.Success;
		}

		/// <summary>
		/// [日] SDKからレコーダーの現在の状態に沿ったアイコンデータのコピーを取得します。
		/// [英] The SDK gathers a copy of icon data in alignment with the current condition of the recorder.
		/// </summary>
		/// <param name="iconData">
		/// <para>[日] 取得したアイコン情報が格納される構造体のポインタ</para>
		/// <para>[英] A pointer of the structure where icon information that was gathered is equipped</para>
		/// </param>
		public ResultCode GetRecordIconData(out RecordIconData iconData)
		{
			iconData = null;

			if(this.recordIconDataInterface == null) return ResultCode.ErrorNoData;

			bool isException  = false;

			iconData						= new RecordIconData();
			iconData.version				= this.recordIconDataInterface.Version;
			iconData.iconDataSize			= this.recordIconDataInterface.IconDataSize;
			iconData.iconData				= new byte[iconData.iconDataSize];
			
			// GetIconData writes through a reference to the first byte, so the SDK fills the whole
			// buffer in place; an IconDataSize of zero leaves an empty array, so the copy is
			// skipped and the icon entries are still read.
			if(iconData.iconDataSize > 0) this.recordIconDataInterface.GetIconData(out iconData.iconData[0]);

			iconData.iconEntryCount			= this.recordIconDataInterface.NumOfIconEntry;
			List<System.Drawing.Icon> icons = new List<System.Drawing.Icon>();

			try
			{
				for(int i = 0; i < iconData.iconEntryCount; i++)
				{
					// Each entry is fetched by a ushort index, so the loop covers at most the
					// entries that NumOfIconEntry reports; a zero handle is skipped rather than
					// treated as an error.
					IntPtr tmpIcon			= this.recordIconDataInterface[(ushort)i];

					if(tmpIcon != (IntPtr)0)
					{
						// Icon.FromHandle wraps the native handle without taking ownership of it,
						// so the returned icons stay tied to handles held by the SDK.
						System.Drawing.Icon tmpIconIcon = System.Drawing.Icon.FromHandle(tmpIcon);
						
						if(tmpIconIcon != null) icons.Add(tmpIconIcon);
					}
				}
			}
			catch(Exception){isException = true;}
			
			// The list is copied into iconList before the error check, so iconList is never null
			// once the icon interface exists, even on a partial failure.
			iconData.iconList = icons.ToArray();
			if(isException) return ResultCode.ErrorGetAnyData;
			
			return ResultCode.Success;
		}
		#endregion

		#region IDisposable member
		/// <summary>
		/// [日] 生成したインターフェースを解放します
		/// [英] The generated interface is released. 
		/// </summary>
		public void Dispose() 
		{ 
			// Each interface is released once and its field set to null, so calling Dispose a
			// second time does nothing; any Get call after Dispose returns ErrorNoData.
			if(this.recorderCoreInfoInterface != null)
			{
				DrabeTia.Client.Shared.ComTypes.ReleaseComObject( this.recorderCoreInfoInterface ); 
				this.recorderCoreInfoInterface = null;
			}			
			if(this.displaySupportInfoInterface != null)
			{
				DrabeTia.Client.Shared.ComTypes.ReleaseComObject( this.displaySupportInfoInterface ); 
				this.displaySupportInfoInterface = null;
			}
			if(this.playbackSupportInfoInterface != null)
			{
				DrabeTia.Client.Shared.ComTypes.ReleaseComObject( this.playbackSupportInfoInterface ); 
				this.playbackSupportInfoInterface = null;
			}
			if(this.recordSupportInfoInterface != null)
			{
				DrabeTia.Client.Shared.ComTypes.ReleaseComObject( this.recordSupportInfoInterface ); 
				this.recordSupportInfoInterface = null;
			}
			
			// The voice guidance interface is queried and released here even though no method in
			// this class reads it.
			if(this.recordVoiceGuidanceInterface != null)
			{
				DrabeTia.Client.Shared.ComTypes.ReleaseComObject( this.recordVoiceGuidanceInterface ); 
				this.recordVoiceGuidanceInterface = null;
			}

			if(this.recordIconDataInterface != null)
			{
				DrabeTia.Client.Shared.ComTypes.ReleaseComObject( this.recordIconDataInterface ); 
				this.recordIconDataInterface = null;
			}
		}
		#endregion
	}
}
