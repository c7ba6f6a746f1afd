/*
 * Registers how each AuthorConfiguration setting handled by this map is named, converted and
 * transformed when it is written to and read back from the configuration registry. The class
 * derives from UserConfigurationRegistryMap<AuthorConfiguration>, and its constructor makes one
 * Map call per property. A call may be followed by WithName to give a stored name that differs
 * from the property, UseTypeConverter to attach a converter type, or TransformWith to change the
 * value in one serialization direction. Every rule is set up in the constructor, so it exists as
 * soon as a map instance exists. The partner code at the end of the plain settings is the only
 * value given transforms.
 */
namespace Drabetia.Dictation.Data.Configuration.Mappings
{
    using System.Linq.Expressions;

    using Core.Services.Mapping;
    using Core.Services.Security.Cryptography;
    using Core.Services.Serialization;

    /// <summary>
    /// Represents a model mapping for a configuration registry settings for an author.
    /// </summary>
    public class AuthorConfigurationRegistryMap : UserConfigurationRegistryMap<AuthorConfiguration>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AuthorConfigurationRegistryMap"/> class.
        /// </summary>
        public AuthorConfigurationRegistryMap()
        {
            // Each Map call names one property to include, so a new property on
            // AuthorConfiguration is not covered by this map until a call is added here. Calls
            // with no WithName, like this one, leave the stored name to the mapping library's
            // default.
            Map(x => x.ReadingPaneDisplayed);
            Map(x => x.JobType);
            Map(x => x.PostTypeReview);
            Map(x => x.AuthorSavePassword);
            // WithName makes "MicrophoneId" the stored name for the Microphone property. Settings
            // already saved under a name can only be read back if that string stays the same, so
            // editing any WithName string here separates the property from existing stored values.
            Map(x => x.Microphone).WithName("MicrophoneId");
            Map(x => x.NotAllowedToSkipUserField);
            Map(x => x.AllowLessDataInUserField);
            // The stored name "AdaptationNumber" has no textual link to the property name. Anyone
            // searching stored settings for the property name will not find it, so this mapping is
            // the place to look up where the value lives.
            Map(x => x.DragonVersion).WithName("AdaptationNumber");
            Map(x => x.VirtualChannelAudioQuality);
            Map(x => x.ShowErrorIfUserFieldSkipped);
            Map(x => x.SupportPageURL);
            Map(x => x.Mobile);
            Map(x => x.Email);
            // AltTypist, PrefTypist and Microphone take an "Id" suffix in their stored names.
            // LastAuthorId two lines below goes the other way and drops its "Id" in the stored
            // name "LastAuthor".
            Map(x => x.AltTypist).WithName("AltTypistId");
            Map(x => x.PlaybarSize);
            Map(x => x.PrefTypist).WithName("PrefTypistId");
            Map(x => x.LastAuthorId).WithName("LastAuthor");
            Map(x => x.AllowedToChangeJobRouting);
            Map(x => x.AllowedAdvancedJobRouting);
            Map(x => x.JobRecordsAutoRefresh);
            Map(x => x.JobRecordsRefreshInterval);
            Map(x => x.AutostartNewJob);
            Map(x => x.ReuseKeyfield);
            Map(x => x.PreTypeReview);
            Map(x => x.AskForDepartment);
            Map(x => x.AskForJobType);
            Map(x => x.NextJobNumber);
            Map(x => x.UseLocalSREngine);
            Map(x => x.SREngine);
            Map(x => x.SRContext);
            // The first property in the file that goes through NumericEnumTypeConverter. The same
            // converter type is chained onto many device button, key and function settings further
            // down. Properties mapped without a converter keep whatever handling the mapping
            // library applies by default.
            Map(x => x.SRForegroundRecognition).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.SRServerRecognition);
            Map(x => x.AllowedToChangeJobType);
            Map(x => x.AllowedToChangeDepartment);
            Map(x => x.AllowedToDictate);
            Map(x => x.AllowedToReview);
            Map(x => x.AllowedToChangePriority);
            Map(x => x.AllowedToChangeJobWhileReviewing);
            Map(x => x.AllowedToChangePreTypeReviewFlag);
            Map(x => x.AllowedToChangePostTypeReviewFlag);
            Map(x => x.AllowedToDoJobStatusEnquiry);
            Map(x => x.AllowedToChangeJobStatus);
            Map(x => x.LastAuthorEmailId);
            Map(x => x.LastAuthorEmailUserId);
            Map(x => x.TypistId);
            Map(x => x.LastAuthorCode);
            Map(x => x.WindowAlwaysOnTop);
            Map(x => x.DisableSavingNewJob);
            Map(x => x.ArchiveVoxFiles);
            Map(x => x.ArchiveDays);
            Map(x => x.SpeechKitPartnerName);
            // Two TransformWith calls are chained onto one mapping, one for each
            // SerializationDirection. On serialization the value is cast to string and passed to
            // SpeechKitPartnerCodeEncryption.Encrypt. On deserialization it is cast to string and
            // passed to Decrypt. A value that is not a string makes the cast throw
            // InvalidCastException. The second lambda parameter is not used by either transform.
            // Replacing one direction without the other would leave stored values that no longer
            // round-trip.
            Map(x => x.SpeechKitPartnerCode).TransformWith(
                (value, x) => SpeechKitPartnerCodeEncryption.Encrypt((string) value),
                SerializationDirection.Serialization).TransformWith(
                    (value, x) => SpeechKitPartnerCodeEncryption.Decrypt((string)value),
                SerializationDirection.Deserialization);

            // The Philips settings keep stored names built around "9400" and "DPM9400", not the
            // Dpm property names. These strings must match existing stored entries exactly,
            // character for character, because a changed name is read as a different setting.
            Map(x => x.PhilipsDpmInstalled).WithName("Philips9400Installed");
            Map(x => x.PhilipsDpmUploadPath).WithName("DPM9400FileCopyPath");
            Map(x => x.PhilipsDpmDelete).WithName("DPM9400Del").UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.PhilipsDpmJobDown).WithName("PM9400JogDown").UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.PhilipsDpmJobPressed).WithName("DPM9400JogPressed").UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.PhilipsDpmJobUp).WithName("DPM9400JogUp").UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.FootPedalButtonAction1).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.FootPedalButtonAction2).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.FootPedalButtonAction3).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.FootPedalButtonAction4).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.FootPedalPlayButtonToggle);
            Map(x => x.FootPedalRecordButtonToggle);
            // The only mapping in this file that uses EnumWithDescriptionTypeConverter rather than
            // NumericEnumTypeConverter. Switching FootPedalType to the other converter would
            // change how its stored value is written and read.
            Map(x => x.FootPedalType).UseTypeConverter(typeof(EnumWithDescriptionTypeConverter));
            Map(x => x.GrundigComPort).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.GrundigInstalled);
            Map(x => x.GrundigLetterLongPress).WithName("GrundigMicLetterLong").UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.GrundigLetterShortPress).WithName("GrundigMicLetterShort").UseTypeConverter(typeof(NumericEnumTypeConverter));
            // A stored name may contain a slash, as in "GrundigMicPro840/CordExInstalled".
            // WithName takes it as a plain string with no escaping, and the slash must be kept to
            // match existing data.
            Map(x => x.GrundigMicPro840Installed).WithName("GrundigMicPro840/CordExInstalled");
            Map(x => x.GrundigProMic840F1CustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.GrundigProMic840F2CustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.GrundigProMic840F3CustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.GrundigProMic840IndexCustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.GrundigProMic840IndexInfoCustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.GrundigProMic840InsertCustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.GrundigSonicMic3Installed);
            Map(x => x.GrundigSoundBox820FfwdCustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.GrundigSoundBox820PlayCustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.GrundigSoundBox820RewCustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            // A second stored name that contains a slash, "GrundigSoundBox820USB/830Installed".
            // Like the other slash name, it must be kept exactly as written.
            Map(x => x.GrundigSoundBox820USBInstalled).WithName("GrundigSoundBox820USB/830Installed");
            // Seven key settings, KeyboardKey0 to KeyboardKey6, are followed by seven function
            // settings, KeyboardFunction0 to KeyboardFunction6. Every one of them goes through
            // NumericEnumTypeConverter. Adding a slot means adding both a key line and a function
            // line.
            Map(x => x.KeyboardKey0).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.KeyboardKey1).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.KeyboardKey2).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.KeyboardKey3).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.KeyboardKey4).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.KeyboardKey5).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.KeyboardKey6).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.KeyboardFunction0).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.KeyboardFunction1).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.KeyboardFunction2).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.KeyboardFunction3).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.KeyboardFunction4).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.KeyboardFunction5).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.KeyboardFunction6).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.OlympusDevicesBeepSound);
            // Property names here begin with "OlympusDevices", but the stored names use the
            // singular "OlympusDevice". In this block WithName is chained after UseTypeConverter;
            // elsewhere it comes first.
            Map(x => x.OlympusDevicesButtonErase).UseTypeConverter(typeof(NumericEnumTypeConverter)).WithName("OlympusDeviceButtonErase");
            Map(x => x.OlympusDevicesButtonF1).UseTypeConverter(typeof(NumericEnumTypeConverter)).WithName("OlympusDeviceButtonF1");
            Map(x => x.OlympusDevicesButtonF2).UseTypeConverter(typeof(NumericEnumTypeConverter)).WithName("OlympusDeviceButtonF2");
            Map(x => x.OlympusDevicesButtonF3).UseTypeConverter(typeof(NumericEnumTypeConverter)).WithName("OlympusDeviceButtonF3");
            Map(x => x.OlympusDevicesButtonF4).UseTypeConverter(typeof(NumericEnumTypeConverter)).WithName("OlympusDeviceButtonF4");
            Map(x => x.OlympusDevicesButtonF5).UseTypeConverter(typeof(NumericEnumTypeConverter)).WithName("OlympusDeviceButtonF5");
            Map(x => x.OlympusDevicesButtonInsert).UseTypeConverter(typeof(NumericEnumTypeConverter)).WithName("OlympusDeviceButtonInsert");
            Map(x => x.OlympusDevicesButtonMenu).UseTypeConverter(typeof(NumericEnumTypeConverter)).WithName("OlympusDeviceButtonMenu");
            Map(x => x.OlympusDevicesButtonNew).UseTypeConverter(typeof(NumericEnumTypeConverter)).WithName("OlympusDeviceButtonNew");
            Map(x => x.OlympusDevicesButtonIndex).UseTypeConverter(typeof(NumericEnumTypeConverter)).WithName("OlympusDeviceButtonIndex");
            // OlympusDevicesButtonToggle is renamed like its sibling buttons but has no converter
            // attached. The beep, click suppression, installed device and sensitivity settings
            // that follow keep their default names.
            Map(x => x.OlympusDevicesButtonToggle).WithName("OlympusDeviceButtonToggle");
            Map(x => x.OlympusDevicesClickSuppression);
            Map(x => x.OlympusDevicesInstalled).WithName("OlympusDeviceInstalled");
            Map(x => x.OlympusDevicesInstalledDevice);
            Map(x => x.OlympusDevicesSensitivityConf);
            Map(x => x.OlympusDevicesSensitivityDict);
            Map(x => x.OlympusDevicesSensitivityVar);
            Map(x => x.PowerMicInstalled);
            // For PowerMic and SpeechMike, the CustomButtonAction settings go through
            // NumericEnumTypeConverter. The PlayButtonToggle, RecordButtonToggle and Installed
            // flags are mapped with no converter.
            Map(x => x.PowerMicLowerLeftCustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.PowerMicLowerMiddleCustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.PowerMicLowerRightCustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.PowerMicPlayButtonToggle);
            Map(x => x.PowerMicRecordButtonToggle);
            Map(x => x.PowerMicUpperLeftCustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.PowerMicTranscribeCustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.PowerMicUpperRightCustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.SpeechMikeClassicBarcoderInstalled);
            Map(x => x.SpeechMikeClassicInstalled);
            Map(x => x.SpeechMikeF1CustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.SpeechMikeF2CustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.SpeechMikeF3CustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.SpeechMikeF4CustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.SpeechMikeInstalled);
            Map(x => x.SpeechMike2Installed);
            Map(x => x.SpeechMikeInstructCustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.SpeechMikeLeftCustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.SpeechMikePlayButtonToggle);
            Map(x => x.SpeechMikeRecordButtonToggle);
            Map(x => x.SpeechMikeRightCustomButtonAction).UseTypeConverter(typeof(NumericEnumTypeConverter));
            // Eight VIS button actions, numbered 1 to 8, each go through NumericEnumTypeConverter.
            // VISMic and VISSpeaker below also use it, while VISInstalled and VISMicBarCodeEnter
            // do not.
            Map(x => x.VISButton1Action).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.VISButton2Action).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.VISButton3Action).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.VISButton4Action).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.VISButton5Action).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.VISButton6Action).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.VISButton7Action).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.VISButton8Action).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.VISInstalled);
            Map(x => x.VISMic).UseTypeConverter(typeof(NumericEnumTypeConverter));
            Map(x => x.VISMicBarCodeEnter);
            // Last registration in the constructor. A property added after this line is handled
            // the same way as the others once its Map call is in place.
            Map(x => x.VISSpeaker).UseTypeConverter(typeof(NumericEnumTypeConverter));
        }
    }
}
