using System;
using System.Runtime.InteropServices;
namespace Drabetia.Hardware.Olympus.DeviceData.Enums
{
	/// <summary>
	/// DeviceSettingChangeDVRItem enumerator
	/// Olympus Recorder item changed event
	/// </summary>
	[ComVisible(true)]
	[Guid("7657D255-C723-42C2-B8EC-F0D4960013FF")]
	public enum DeviceSettingChangeDVRItem : ushort
	{
		/// <summary>
		/// UserID changed.
		/// </summary>
		UserID = 0x0001,

		/// <summary>
		/// Folder name changed.
		/// </summary>
		FolderName = 0x0002,

		/// <summary>
		/// DateTime changed.
		/// </summary>
		DateTime = 0x0003,

		/// <summary>
		/// Recorder Core Info
		/// </summary>
		RecorderCoreInfo = 0x0101,

		/// <summary>
		/// Display Support Info
		/// </summary>
		DisplaySupportInfo = 0x0102,

		/// <summary>
		/// Playback Support Info
		/// </summary>
		PlaybackSupportInfo = 0x0103,

		/// <summary>
		/// Record Support Info
		/// </summary>
		RecordSupportInfo = 0x0104,

		/// <summary>
		/// Record Voice Guidance Support
		/// </summary>
		RecordVoiceGuidance = 0x0105,

		/// <summary>
		/// Record Icon Data
		/// </summary>
		RecordIconData = 0x0106,

		/// <summary>
		/// General menu
		/// </summary>
		GeneralMenuInfo = 0x0201,

		/// <summary>
		/// Alarm playback
		/// </summary>
		AlarmPlayBackInfo = 0x0202,

		/// <summary>
		/// Voice guidance
		/// </summary>
		VoiceGuidanceInfo = 0x0203,

		/// <summary>
		/// Voice playback
		/// </summary>
		VoicePlaybackInfo = 0x0204,

		/// <summary>
		/// Voice record
		/// </summary>
		VoiceRecordInfo = 0x0205,

		/// <summary>
		/// Voice display
		/// </summary>
		VoiceDisplayInfo = 0x0206,

		/// <summary>
		/// Timer recording
		/// </summary>
		TimerRecordingInfo = 0x0207,

		/// <summary>
		/// Music playback
		/// </summary>
		MusicPlaybackInfo = 0x0208,

		/// <summary>
		/// Music display
		/// </summary>
		MusicDisplayInfo = 0x0209,

		/// <summary>
		/// Comment table
		/// </summary>
		CommentTableInfo = 0x020A,

		/// <summary>
		/// Folder table
		/// </summary>
		FolderTableInfo = 0x020B,

		/// <summary>
		/// Job information udate
		/// </summary>
		JobDatabaseInfo = 0x020C,

		/// <summary>
		/// AuthorIDTable changed.
		/// </summary>
		AuthorIDTable = 525,

		/// <summary>
		/// WorkTypeIDTable changed.
		/// </summary>
		WorkTypeIDTable = 526,

		/// <summary>
		/// OptionIDTable changed.
		/// </summary>
		OptionIDTable = 527,

		/// <summary>
		/// Basic general setting
		/// </summary>
		BasicGeneralSetting = 0x0301,

		/// <summary>
		/// Basic playback setting
		/// </summary>
		BasicPlaybackSetting = 0x0302,

		/// <summary>
		/// Basic record setting
		/// </summary>
		BasicRecordingSetting = 0x0303,

		/// <summary>
		/// Basic display setting
		/// </summary>
		BasicDisplaySetting = 0x0304,

		/// <summary>
		/// Advanced general setting
		/// </summary>
		AdvancedGeneralSetting = 0x0305,

		/// <summary>
		/// Security setting
		/// </summary>
		SecuritySetting = 0x0306,

		/// <summary>
		/// Dictation setting
		/// </summary>
		DictationSetting = 0x0307,

		/// <summary>
		/// Jop data list
		/// </summary>
		JobDataList = 0x0308,

		/// <summary>
		/// Author profile list
		/// </summary>
		AuthorProfileList = 0x0309,

		/// <summary>
		/// Folder-property list
		/// </summary>
		FolderPropertyList = 0x030A,

		/// <summary>
		/// Function button assign
		/// </summary>
		FunctionButtonSetting = 0x030B,

		/// <summary>
		/// Foot pedal setting
		/// </summary>
		FootPedalSetting = 0x030C,

		/// <summary>
		/// Advanced dscipkay setting
		/// </summary>
		AdvancedDisplaySetting = 0x030E
	}
}
