using System;
using System.Runtime.InteropServices;
using Drabetia.Hardware.Olympus.DeviceData.Enums;
using Drabetia.Hardware.Olympus.DeviceData.Enums.Extended;

// ReSharper disable InconsistentNaming
// ReSharper disable UnusedParameter.Local
// ReSharper disable UnusedAutoPropertyAccessor.Global

namespace Drabetia.Hardware.Olympus.DeviceData
{
    #region BasicDisplaySettingクラス

    /// <summary>
    /// The basic display setting.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("F21BE5B2-B279-481E-8B73-EDCE9AB3DA96")]
    [ClassInterface(ClassInterfaceType.None)]
    public class BasicDisplaySetting : IBasicDisplaySetting
    {
        /// <summary>
        /// Gets or sets バージョン情報
        /// </summary>
        [ComVisible(true)]
        public uint version { get; set; }

        /// <summary>
        /// Gets or sets LCDバックライト設定
        /// </summary>
        [ComVisible(true)]
        public OnOffSetting backlightSetting { get; set; }

        /// <summary>
        /// Gets or sets LCDバックライト設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting backlightLockSetting { get; set; }

        /// <summary>
        /// Gets or sets LED設定モード
        /// </summary>
        [ComVisible(true)]
        public OnOffSetting ledModeSetting { get; set; }

        /// <summary>
        /// Gets or sets LED設定モードロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting ledModeLockSetting { get; set; }

        /// <summary>
        /// Gets or sets LCD表示コントラスト
        /// </summary>
        [ComVisible(true)]
        public byte contrastSetting { get; set; }

        /// <summary>
        /// Gets or sets LCD表示コントラストロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting contrastLockSetting { get; set; }

        /// <summary>
        /// Gets or sets 日付表示モード
        /// </summary>
        [ComVisible(true)]
        public DateFormat dateFormatSetting { get; set; }

        /// <summary>
        /// Gets or sets 日付表示モードロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting dateFormatLockSetting { get; set; }

        /// <summary>
        /// Gets or sets 時刻表示モード
        /// </summary>
        [ComVisible(true)]
        public TimeFormat timeFormatSetting { get; set; }

        /// <summary>
        /// Gets or sets 時刻表示モードロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting timeFormatLockSetting { get; set; }

        /// <summary>
        /// Gets or sets LCD表示言語設定
        /// </summary>
        [ComVisible(true)]
        public LanguageSetting
            language { get; set; }

        /// <summary>
        /// Gets or sets LCD表示言語設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting languageLockSetting { get; set; }
    }

    #endregion

    #region AdvancedGeneralSettingクラス

    /// <summary>
    /// The advanced general setting.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("86FD9BBE-2FF8-4585-B649-51BEFA8D2617")]
    [ClassInterface(ClassInterfaceType.None)]
    public class AdvancedGeneralSetting : IAdvancedGeneralSetting
    {
        /// <summary>
        /// Gets or sets バージョン情報
        /// </summary>
        [ComVisible(true)]
        public uint version { get; set; }

        /// <summary>
        /// Gets or sets ビープイベント設定
        /// </summary>
        [ComVisible(true)]
        public ushort beepEventTypeSetting { get; set; }

        /// <summary>
        /// Gets or sets ビープイベント設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting beepEventTypeLockSetting { get; set; }

        /// <summary>
        /// Gets or sets スライドスイッチガイド表示設定
        /// </summary>
        [ComVisible(true)]
        public OnOffSetting slideSwitchGuideSetting { get; set; }

        /// <summary>
        /// Gets or sets スライドスイッチガイド表示設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting slideSwitchGuideLockSetting { get; set; }

        /// <summary>
        /// Gets or sets パーミッション設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting permissionLockSetting { get; set; }

        /// <summary>
        /// Gets or sets ファイル削除の可否設定
        /// </summary>
        [ComVisible(true)]
        public EditFlag fileDeletePermissionSetting { get; set; }

        /// <summary>
        /// Gets or sets メニュー変更の可否設定
        /// </summary>
        [ComVisible(true)]
        public EditFlag menuSetPermissionSetting { get; set; }

        /// <summary>
        /// Gets or sets スプラッシュメッセージ表示設定
        /// </summary>
        [ComVisible(true)]
        public SplashMessage splashMessageSetting { get; set; }

        /// <summary>
        /// Gets or sets スプラッシュメッセージ表示設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting splashMessageLockSetting { get; set; }

        /// <summary>
        /// Gets or sets スプラッシュメッセージサイズ
        /// </summary>
        [ComVisible(true)]
        public ushort splashMessageSize { get; set; }

        /// <summary>
        /// Gets or sets スプラッシュメッセージ文字列
        /// </summary>
        [ComVisible(true)]
        public string splashMessageStr { get; set; }
    }

    #endregion

    #region AdvancedDisplaySettingクラス

    /// <summary>
    /// The advanced display setting.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("0543F499-07AB-41DC-9D36-2A33E47E11BF")]
    [ClassInterface(ClassInterfaceType.None)]
    public class AdvancedDisplaySetting : IAdvancedDisplaySetting
    {
        /// <summary>
        /// Gets or sets バージョン情報
        /// </summary>
        [ComVisible(true)]
        public uint version { get; set; }

        /// <summary>
        /// Gets or sets LCD上段部表示設定
        /// </summary>
        [ComVisible(true)]
        public DisplayAreaSetting upperAreaSetting { get; set; }

        /// <summary>
        /// Gets or sets LCD上段部表示設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting upperAreaLockSetting { get; set; }

        /// <summary>
        /// Gets or sets LCD下段部表示設定
        /// </summary>
        [ComVisible(true)]
        public DisplayAreaSetting lowerAreaSetting { get; set; }

        /// <summary>
        /// Gets or sets LCD下段部表示設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting lowerAreaLockSetting { get; set; }
    }

    #endregion

    #region SecuritySettingクラス

    /// <summary>
    /// The security setting.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("C3157A70-26BF-4947-A384-E64D771623FB")]
    [ClassInterface(ClassInterfaceType.None)]
    public class SecuritySetting : ISecuritySetting
    {
        /// <summary>
        /// Gets or sets バージョン情報
        /// </summary>
        [ComVisible(true)]
        public uint version { get; set; }

        /// <summary>
        /// Gets or sets PINコード設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting pinCodeLockSettng { get; set; }

        /// <summary>
        /// Gets or sets PINコード文字列
        /// </summary>
        [ComVisible(true)]
        public string pinCode { get; set; }

        /// <summary>
        /// Gets or sets 旧PINコード
        /// </summary>
        [ComVisible(true)]
        public string oldPinCode { get; set; }

        /// <summary>
        /// Gets or sets 認証設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting authenticationLockSetting { get; set; }

        /// <summary>
        /// Gets or sets PIN認証の有無
        /// </summary>
        [ComVisible(true)]
        public OnOffSetting supportPINAuthentication { get; set; }

        /// <summary>
        /// Gets or sets PIN認証タイミング
        /// </summary>
        [ComVisible(true)]
        public Timing pinAuthenticationTiming { get; set; }

        /// <summary>
        /// Gets or sets PIN認証エラー表示回数
        /// </summary>
        [ComVisible(true)]
        public byte pinAuthenticationCount { get; set; }

        /// <summary>
        /// Gets or sets UIN認証ロック解除設定
        /// </summary>
        [ComVisible(true)]
        public OnOffSetting enableUINUnlock { get; set; }
    }

    #endregion

    #region DictationSettingクラス

    /// <summary>
    /// The dictation setting.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("4CC3DC04-E583-465A-8EF4-F1235F222A82")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DictationSetting : IDictationSetting
    {
        /// <summary>
        /// Gets or sets バージョン情報
        /// </summary>
        [ComVisible(true)]
        public uint version { get; set; }

        /// <summary>
        /// Gets or sets DSSモード設定
        /// </summary>
        [ComVisible(true)]
        public DSSMode dssModeSetting { get; set; }

        /// <summary>
        /// Gets or sets DSSモード設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting dssModeLockSetting { get; set; }

        /// <summary>
        /// Gets or sets 録音モード設定
        /// </summary>
        [ComVisible(true)]
        public RecFunction recordingModeSetting { get; set; }

        /// <summary>
        /// Gets or sets 録音モード設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting recordingModeLockSetting { get; set; }

        /// <summary>
        /// Gets or sets ファイルダウンロード設定
        /// </summary>
        [ComVisible(true)]
        public DownloadSetting downloadFileSetting { get; set; }

        /// <summary>
        /// Gets or sets ファイルダウンロード設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting downloadFileLockSetting { get; set; }

        /// <summary>
        /// Gets or sets ファイル終了設定
        /// </summary>
        [ComVisible(true)]
        public EndMode endModeSetting { get; set; }

        /// <summary>
        /// Gets or sets ファイル終了設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting endModeLockSetting { get; set; }
    }

    #endregion

    #region WorkTypeListクラス

    /// <summary>
    /// The work type list.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("EC4A1E01-2AD7-4741-A0C4-1FDE64C66335")]
    [ClassInterface(ClassInterfaceType.None)]
    public class WorkTypeList : IWorkTypeList
    {
        /// <summary>
        /// The no active work type list number.
        /// </summary>
        [ComVisible(true)]
        public const ushort noActiveWorkTypeListNumber = 0xFFFF;

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkTypeList"/> class.
        /// </summary>
        public WorkTypeList()
        {
            // Start with the "no active list" marker rather than 0, the ushort default. Callers
            // that compare activeWorkTypeList against noActiveWorkTypeListNumber rely on a fresh
            // instance reporting no active list. Binary deserialization of this [Serializable]
            // class does not run this constructor, so the stored value comes back instead.
            activeWorkTypeList = noActiveWorkTypeListNumber;
        }

        /// <summary>
        /// Gets or sets バージョン情報
        /// </summary>
        [ComVisible(true)]
        public uint version { get; set; }

        /// <summary>
        /// Gets or sets タイプアサインプロンプト設定
        /// </summary>
        [ComVisible(true)]
        public OnOffSetting promptSetting { get; set; }

        /// <summary>
        /// Gets or sets タイプアサインプロンプト設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting promptLockSetting { get; set; }

        /// <summary>
        /// Gets or sets 最大WorkTypeリスト
        /// </summary>
        [ComVisible(true)]
        public ushort maxWorkTypeList { get; set; }

        /// <summary>
        /// Gets or sets WorkTypeリスト数
        /// </summary>
        [ComVisible(true)]
        public ushort workTypeListEntry { get; set; }

        /// <summary>
        /// Gets or sets アクティブWorkTypeリスト
        /// </summary>
        [ComVisible(true)]
        public ushort activeWorkTypeList { get; set; }

        /// <summary>
        /// Gets or sets WorkType設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting workTypeLockSetting { get; set; }

        /// <summary>
        /// Gets or sets WorkType名
        /// </summary>
        [ComVisible(true)]
        public string[] workTypeNameList { get; set; }

        /// <summary>
        /// Gets or sets バーコードフォーマットオプション
        /// </summary>
        [ComVisible(true)]
        public BarcodeOption[] barcodeOptionList { get; set; }

        /// <summary>
        /// Gets or sets ユーザーオプション情報
        /// </summary>
        [ComVisible(true)]
        public OptionItemData[] optionItemDataList { get; set; }
    }

    #endregion

    #region AuthorProfileListクラス

    /// <summary>
    /// The author profile list.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("C72CFEB6-3DA8-42D2-921E-22EBEA5EB0A1")]
    [ClassInterface(ClassInterfaceType.None)]
    public class AuthorProfileList : IAuthorProfileList
    {
        /// <summary>
        /// The no active author profile list number.
        /// </summary>
        [ComVisible(true)]
        public const ushort noActiveAuthorProfileListNumber = 0xFFFF;

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthorProfileList"/> class.
        /// </summary>
        public AuthorProfileList()
        {
            // Same rule as in WorkTypeList. A new instance must report no active author profile
            // list (0xFFFF), not 0, until a real index is assigned. Binary deserialization skips
            // this constructor and restores the stored value.
            activeAuthorProfileList = noActiveAuthorProfileListNumber;
        }

        /// <summary>
        /// Gets or sets バージョン情報
        /// </summary>
        [ComVisible(true)]
        public uint version { get; set; }

        /// <summary>
        /// Gets or sets authorIDアサインプロンプト設定
        /// </summary>
        [ComVisible(true)]
        public OnOffSetting promptSetting { get; set; }

        /// <summary>
        /// Gets or sets authorIDアサインプロンプト設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting promptLockSetting { get; set; }

        /// <summary>
        /// Gets or sets 最大author profileリスト
        /// </summary>
        [ComVisible(true)]
        public ushort numOfMaxAuthorProfileList { get; set; }

        /// <summary>
        /// Gets or sets author profileリスト数
        /// </summary>
        [ComVisible(true)]
        public ushort numOfAuthorProfileList { get; set; }

        /// <summary>
        /// Gets or sets アクティブauthor profileリスト
        /// </summary>
        [ComVisible(true)]
        public ushort activeAuthorProfileList { get; set; }

        /// <summary>
        /// Gets or sets author profile設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting authorProfileLockSetting { get; set; }

        /// <summary>
        /// Gets or sets authorID
        /// </summary>
        [ComVisible(true)]
        public string[] authorIDList { get; set; }

        /// <summary>
        /// Gets or sets プライオリティレベル
        /// </summary>
        [ComVisible(true)]
        public byte[] priorityLevelList { get; set; }
    }

    #endregion

    #region FolderPropertyListクラス

    /// <summary>
    /// The folder property list.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("6A513DBF-38A1-4085-A378-73F75A392267")]
    [ClassInterface(ClassInterfaceType.None)]
    public class FolderPropertyList : IFolderPropertyList
    {
        /// <summary>
        /// Gets or sets バージョン情報
        /// </summary>
        [ComVisible(true)]
        public uint version { get; set; }

        /// <summary>
        /// Gets or sets リスト数
        /// </summary>
        [ComVisible(true)]
        public ushort numOfEntry { get; set; }

        /// <summary>
        /// Gets or sets フォルダプロパティリスト
        /// </summary>
        [ComVisible(true)]
        public EnableSetting[] folderPropertyList { get; set; }

        /// <summary>
        /// Gets or sets フォルダプロパティ設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting[] folderPropertyLockSettingList { get; set; }

        /// <summary>
        /// Gets or sets フォルダ名
        /// </summary>
        [ComVisible(true)]
        public string[] folderNameList { get; set; }

        /// <summary>
        /// Gets or sets アサイン設定されているワークタイプリスト
        /// </summary>
        [ComVisible(true)]
        public byte[] assignedWorkTypeList { get; set; }

        /// <summary>
        /// Gets or sets ファイル消去パスワード設定
        /// </summary>
        [ComVisible(true)]
        public LockSetting[] deleteLockFlgList { get; set; }

        /// <summary>
        /// Gets or sets 暗号化フラグ設定
        /// </summary>
        [ComVisible(true)]
        public OnOffSetting[] encryptionflgList { get; set; }

        /// <summary>
        /// Gets or sets 暗号化パスワード
        /// </summary>
        [ComVisible(true)]
        public string[] encryptionPasswardList { get; set; }
    }

    #endregion

    #region FunctionButtonSettingクラス

    /// <summary>
    /// The function button setting
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("0AA06C7C-BE6D-4B38-876A-8F18A5B914C6")]
    [ClassInterface(ClassInterfaceType.None)]
    public class FunctionButtonSetting : IFunctionButtonSetting
    {
        /// <summary>
        /// Gets or sets バージョン情報
        /// </summary>
        [ComVisible(true)]
        public uint version { get; set; }

        /// <summary>
        /// Gets or sets スライダーのタイプ設定
        /// </summary>
        [ComVisible(true)]
        public SliderType slideButtonTypeSetting { get; set; }

        /// <summary>
        /// Gets or sets スライダーのタイプ設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting slideButtonTypeLockSetting { get; set; }

        /// <summary>
        /// Gets or sets ボタン数
        /// </summary>
        [ComVisible(true)]
        public byte numOfFunctionButton { get; set; }

        /// <summary>
        /// Gets or sets ファンクションボタンの機能選択設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting functionButtonListLockSetting { get; set; }

        /// <summary>
        /// Gets or sets ファンクションボタンID
        /// </summary>
        [ComVisible(true)]
        public ButtonID[] buttonIDList { get; set; }

        /// <summary>
        /// Gets or sets 新規作成モード時に動作する機能
        /// </summary>
        [ComVisible(true)]
        public FunctionID[] functionAtNewModeList { get; set; }

        /// <summary>
        /// Gets or sets 停止時に動作する機能
        /// </summary>
        [ComVisible(true)]
        public FunctionID[] functionAtStopModeList { get; set; }

        /// <summary>
        /// Gets or sets 録音時に動作する機能
        /// </summary>
        [ComVisible(true)]
        public FunctionID[] functionAtRecModeList { get; set; }

        /// <summary>
        /// Gets or sets 再生時に動作する機能
        /// </summary>
        [ComVisible(true)]
        public
            FunctionID[] functionAtPlayModeList { get; set; }
    }

    #endregion

    #region FootPedalSettingクラス

    /// <summary>
    /// The foot pedal setting
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("FB485534-1635-40CA-A166-6AAAF41DD55D")]
    [ClassInterface(ClassInterfaceType.None)]
    public class FootPedalSetting : IFootPedalSetting
    {
        /// <summary>
        /// Gets or sets バージョン情報
        /// </summary>
        [ComVisible(true)]
        public uint version { get; set; }

        /// <summary>
        /// Gets or sets フットペダルモード設定
        /// </summary>
        [ComVisible(true)]
        public FunctionID
            footPedalModeSetting { get; set; }

        /// <summary>
        /// Gets or sets フットペダルモード設定ロック
        /// </summary>
        [ComVisible(true)]
        public LockSetting footPedalModeLockSetting { get; set; }

        /// <summary>
        /// Gets or sets 早送りペダル操作設定
        /// </summary>
        [ComVisible(true)]
        public FunctionID functionAtFF { get; set; }

        /// <summary>
        /// Gets or sets リスンペダル操作設定
        /// </summary>
        [ComVisible(true)]
        public FunctionID functionAtListen { get; set; }

        /// <summary>
        /// Gets or sets 巻戻しペダル操作設定
        /// </summary>
        [ComVisible(true)]
        public FunctionID functionAtREW { get; set; }
    }

    #endregion

    #region HardwareAudioSettingクラス

    /// <summary>
    /// The hardware audio setting.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("E6ACA2CD-FB36-4611-9FBD-3C71F5EB8C22")]
    [ClassInterface(ClassInterfaceType.None)]
    public class HardwareAudioSetting : IHardwareAudioSetting
    {
        /// <summary>
        /// Gets or sets mic sense.
        /// </summary>
        [ComVisible(true)]
        public AudioRecSense MicSense
        {
            // The property and the public micSense field share one storage slot, so writes through
            // either one are seen by both. Until something assigns it, this returns
            // AudioRecSense.UnSupport from the field initializer, not the enum's zero value.
            get { return micSense; }
            // There is no range check. Any AudioRecSense value, including one outside the declared
            // members, is stored as given.
            set { micSense = value; }
        }

        /// <summary>
        /// Gets or sets led mode.
        /// </summary>
        [ComVisible(true)]
        public LEDControlMode LedMode
        {
            // This reads the public ledMode field. A new instance returns LEDControlMode.UnSupport
            // until a value is set.
            get { return ledMode; }
            // The value is stored unchecked in the same field that callers may also write
            // directly.
            set { ledMode = value; }
        }

        /// <summary>
        /// Gets or sets led switch.
        /// </summary>
        [ComVisible(true)]
        public LEDSwitchCondition LedSwitch
        {
            // This reads the public ledSwitch field. It is LEDSwitchCondition.UnSupport until
            // assigned, so "not set" and "device reports unsupported" look the same.
            get { return ledSwitch; }
            // The value is stored as given into the shared ledSwitch field, with no validation.
            set { ledSwitch = value; }
        }

        /// <summary>
        /// The mic sense.
        /// </summary>
        public AudioRecSense micSense = AudioRecSense.UnSupport;

        /// <summary>
        /// The led mode.
        /// </summary>
        public LEDControlMode ledMode = LEDControlMode.UnSupport;

        /// <summary>
        /// The led switch.
        /// </summary>
        public LEDSwitchCondition ledSwitch = LEDSwitchCondition.UnSupport;
    }

    #endregion

    #region DirectrecConfigurationSettingクラス

    /// <summary>
    /// The directrec configuration setting.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("96E6617C-5978-4EF9-8208-7508149D525C")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DirectrecConfigurationSetting : IDirectrecConfigurationSetting
    {
        /// <summary>
        /// Gets or sets userID
        /// </summary>
        [ComVisible(true)]
        public string userID { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether beepSound
        /// </summary>
        [ComVisible(true)]
        public bool beepSound { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether buttonClick
        /// </summary>
        [ComVisible(true)]
        public bool buttonClick { get; set; }

        /// <summary>
        /// Gets or sets functionList
        /// </summary>
        [ComVisible(true)]
        public CustomButtonID[] functionList { get; set; }

        /// <summary>
        /// Gets or sets customizableButtons
        /// </summary>
        public DirectrecButtonIDExtended[] customizableButtons { get; set; }

        /// <summary>
        /// Gets or sets supportFunctions
        /// </summary>
        public DirectrecFunctionIDExtended[] SupportFunctions { get; set; }
    }

    #endregion

    #region CustomButtonIDクラス

    /// <summary>
    /// The custom button id.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("986A2C8D-F54E-4E82-9A2F-22EB836EC82B")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CustomButtonID : ICustomButtonID
    {
        /// <summary>
        /// Gets or sets the buttonID.
        /// </summary>
        [ComVisible(true)]
        public ButtonID buttonID { get; set; }

        /// <summary>
        /// Gets or sets the functionID.
        /// </summary>
        [ComVisible(true)]
        public DirectrecFunctionID functionID { get; set; }
    }

    #endregion

    #region DeviceInfoクラス

    /// <summary>
    /// The device info.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("3BAC657C-6EF8-4E03-8448-D500A47A7138")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DeviceInfo : IDeviceInfo
    {
        /// <summary>
        /// Gets or sets the manufacture.
        /// </summary>
        [ComVisible(true)]
        public string manufacture { get; set; }

        /// <summary>
        /// Gets or sets the product.
        /// </summary>
        [ComVisible(true)]
        public string product { get; set; }

        /// <summary>
        /// Gets or sets the venderID.
        /// </summary>
        [ComVisible(true)]
        public uint venderID { get; set; }

        /// <summary>
        /// Gets or sets the productID.
        /// </summary>
        [ComVisible(true)]
        public
            uint productID { get; set; }

        /// <summary>
        /// Gets or sets the serialNumber.
        /// </summary>
        [ComVisible(true)]
        public string serialNumber { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        [ComVisible(true)]
        public uint version { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        [ComVisible(true)]
        public DeviceStatus status { get; set; }

        /// <summary>
        /// Gets or sets the deviceHandle.
        /// </summary>
        [ComVisible(true)]
        public uint deviceHandle { get; set; }
    }

    #endregion

    #region HIDOperationクラス

    /// <summary>
    /// The hid operation.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("4A77D781-478D-44BE-BDEA-8DEFAA03C530")]
    [ClassInterface(ClassInterfaceType.None)]
    public class HIDOperation : IHIDOperation
    {
        /// <summary>
        /// The buttonType.
        /// </summary>
        public ButtonType buttonType;

        /// <summary>
        /// Gets or sets the buttonType.
        /// </summary>
        [ComVisible(true)]
        public ButtonType ButtonType
        {
            // This returns the public buttonType field. The field has no initializer, so a new
            // instance yields the ButtonType zero value.
            get { return buttonType; }
            // This writes the same field that callers can also set directly, so the two never
            // diverge.
            set { buttonType = value; }
        }
    }

    #endregion

    #region StorageOperationクラス

    /// <summary>
    /// The storage operation.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("111269C4-7344-4A2E-AB2C-CDE679A03794")]
    [ClassInterface(ClassInterfaceType.None)]
    public class StorageOperation : IStorageOperation
    {
        /// <summary>
        /// Gets or sets the maxVolume.
        /// </summary>
        public uint maxVolume { get; set; }

        /// <summary>
        /// Gets or sets the volumeNameList.
        /// </summary>
        public string[] volumeNameList { get; set; }

        /// <summary>
        /// Gets or sets the supportFormat.
        /// </summary>
        public uint supportFormat { get; set; }

        /// <summary>
        /// Gets or sets the cardStat.
        /// </summary>
        public uint cardStat { get; set; }
    }

    #endregion

    #region DVRConfigurationクラス

    /// <summary>
    /// The dvr configuration.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("A2DBBB42-819F-4D2C-9B81-EDDDEB50EA0A")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DVRConfiguration : IDVRConfiguration
    {
        /// <summary>
        /// The user id.
        /// </summary>
        public string userID = "";

        /// <summary>
        /// The serial id.
        /// </summary>
        public string serialID = "";

        /// <summary>
        /// The folder name list.
        /// </summary>
        public string[] folderNameList;

        /// <summary>
        /// The date and time.
        /// </summary>
        public DateTime dateAndTime;

        /// <summary>
        /// The job number.
        /// </summary>
        public
            uint jobNumber;

        /// <summary>
        /// The download progress.
        /// </summary>
        public
            byte downloadProgress;

        /// <summary>
        /// Gets or sets the userID.
        /// </summary>
        public string UserID
        {
            // userID is initialised to an empty string, so this is never null unless null is
            // assigned explicitly.
            get { return userID; }
            // No trimming or length check is done here, and null is accepted and stored as is.
            set { userID = value; }
        }

        /// <summary>
        /// Gets or sets the serialID.
        /// </summary>
        public string SerialID
        {
            // serialID also starts as an empty string. Readers need a null check only if some
            // caller assigns null.
            get { return serialID; }
            // The value is stored unchanged, and null is allowed.
            set { serialID = value; }
        }

        /// <summary>
        /// Gets or sets the folderNameList.
        /// </summary>
        public string[] FolderNameList
        {
            // folderNameList has no initializer, so this returns null, not an empty array, until
            // it is assigned.
            get { return folderNameList; }
            // The caller's array reference is kept, not copied. Later changes to that array show
            // up here.
            set { folderNameList = value; }
        }

        /// <summary>
        /// Gets or sets the dateAndTime.
        /// </summary>
        public DateTime DateAndTime
        {
            // dateAndTime is a struct field with no initializer. An unset instance returns
            // DateTime.MinValue with Kind Unspecified.
            get { return dateAndTime; }
            // The DateTime is stored as given. Its Kind (local, UTC or unspecified) is not
            // normalised.
            set { dateAndTime = value; }
        }

        /// <summary>
        /// Gets or sets the jobNumber.
        /// </summary>
        public uint JobNumber
        {
            // jobNumber defaults to 0 until assigned. As a uint it cannot hold negative values.
            get { return jobNumber; }
            // The value is stored unchanged, with no range check.
            set { jobNumber = value; }
        }

        /// <summary>
        /// Gets or sets the downloadProgress.
        /// </summary>
        public byte DownloadProgress
        {
            // downloadProgress is a byte, so it can only hold 0 to 255. It defaults to 0.
            get { return downloadProgress; }
            // Values are not clamped here. Any scale a caller uses must fit in a byte, because a
            // larger int would need an explicit cast and would wrap.
            set { downloadProgress = value; }
        }
    }

    #endregion

    #region GeneralMenuInfoクラス

    /// <summary>
    /// The general menu info.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("8E1273DD-D549-4E2C-9725-08A5289ABBEF")]
    public class GeneralMenuInfo
    {
        /// <summary>
        /// The version.
        /// </summary>
        [ComVisible(true)]
        public uint version;

        /// <summary>
        /// The beepSetting.
        /// </summary>
        [ComVisible(true)]
        public OnOffSetting beepSetting;

        /// <summary>
        /// The ledSetting.
        /// </summary>
        [ComVisible(true)]
        public OnOffSetting ledSetting;

        /// <summary>
        /// The backlightSetting.
        /// </summary>
        [ComVisible(true)]
        public OnOffSetting backlightSetting;

        /// <summary>
        /// The lcdContrastSetting.
        /// </summary>
        [ComVisible(true)]
        public byte lcdContrastSetting;

        /// <summary>
        /// The lcdDispLanguage.
        /// </summary>
        [ComVisible(true)]
        public LanguageSetting lcdDispLanguage;

        /// <summary>
        /// The dateDispMode.
        /// </summary>
        [ComVisible(true)]
        public DateFormat dateDispMode;

        /// <summary>
        /// The timeDispMode.
        /// </summary>
        [ComVisible(true)]
        public TimeFormat timeDispMode;

        /// <summary>
        /// The volume.
        /// </summary>
        [ComVisible(true)]
        public byte volume;

        /// <summary>
        /// The clockData.
        /// </summary>
        [ComVisible(true)]
        public DateTime clockData;

        /// <summary>
        /// The usbClassSetting.
        /// </summary>
        [ComVisible(true)]
        public SetModeKind usbClassSetting;

        /// <summary>
        /// The autoDownloadEnable.
        /// </summary>
        [ComVisible(true)]
        public OnOffSetting autoDownloadEnable;

        /// <summary>
        /// The usbChargeEnable.
        /// </summary>
        [ComVisible(true)]
        public OnOffSetting usbChargeEnable;

        /// <summary>
        /// The powerSaveTime.
        /// </summary>
        [ComVisible(true)]
        public PowerSaveTimer powerSaveTime;

        /// <summary>
        /// The externalMic.
        /// </summary>
        [ComVisible(true)]
        public ExternalMicrophone externalMic;

        /// <summary>
        /// The authorIDSize.
        /// </summary>
        [ComVisible(true)]
        public ushort authorIDSize;

        /// <summary>
        /// The authorID.
        /// </summary>
        [ComVisible(true)]
        public string authorID = "";
    }

    #endregion

    #region AlarmPlaybackInfoクラス

    /// <summary>
    /// The alarm playback info.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("585800FB-95CE-47F1-A059-13A97984BDE2")]
    public class AlarmPlaybackInfo
    {
        /// <summary>
        /// The version.
        /// </summary>
        [ComVisible(true)]
        public uint version;

        /// <summary>
        /// The numOfAlarmSetup.
        /// </summary>
        [ComVisible(true)]
        public ushort numOfAlarmSetup;

        /// <summary>
        /// The enableList.
        /// </summary>
        [ComVisible(true)]
        public OnOffSetting[] enableList;

        /// <summary>
        /// The scheduleList.
        /// </summary>
        [ComVisible(true)]
        public Schedule[] scheduleList;

        /// <summary>
        /// The setupDateList.
        /// </summary>
        [ComVisible(true)]
        public DateTime[] setupDateList;

        /// <summary>
        /// The volumeList.
        /// </summary>
        [ComVisible(true)]
        public byte[] volumeList;

        /// <summary>
        /// The kindList.
        /// </summary>
        [ComVisible(true)]
        public AlarmSoundKind[] kindList;

        /// <summary>
        /// The playFolderList.
        /// </summary>
        [ComVisible(true)]
        public DeviceVoiceFolderNo[] playFolderList;

        /// <summary>
        /// The playFileNameList.
        /// </summary>
        [ComVisible(true)]
        public
            string[] playFileNameList;

        /// <summary>
        /// The fileExtensionList.
        /// </summary>
        [ComVisible(true)]
        public
            string[] fileExtensionList;
    }

    #endregion
}
