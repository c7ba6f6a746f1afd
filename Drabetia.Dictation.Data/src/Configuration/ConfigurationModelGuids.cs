/*
 * Holds the keys that identify configuration settings, with no methods or instance state. Each
 * setting has a public string constant holding a GUID in braces. Most settings also have a static
 * Guid field parsed from that text when the class is first initialized, so callers can use either
 * a compile-time string or a Guid value. The two forms are kept in step only by how each field is
 * built: most fields parse the matching constant by name, and four readonly fields repeat the
 * literal text instead.
 */
using System;

namespace Drabetia.Dictation.Data.Configuration
{
    /// <summary>
    /// Static, so it is never instantiated. Its string constants are copied into calling code at
    /// compile time. If a constant's text changes, another assembly sees the new text only after it
    /// is rebuilt. The Guid fields are read at run time, so they are not copied this way.
    /// </summary>
    public static class ConfigurationModelGuids{
        /// <summary>
        /// The constants here are written in the braced 38-character form: 32 hex digits grouped
        /// 8-4-4-4-12 inside curly braces. new Guid reads this form and ignores letter case. So
        /// ServerUrlGuid equals a Guid parsed from the same digits written in lower case or without
        /// braces.
        /// </summary>
        public const string ServerUrl = "{B9E38F4C-DFFF-492B-838D-4B49ED7A9EE6}";
        public const string DrabeTiaURL = "{15F3AA8C-70D8-40C5-AD1C-1660AC5275C3}";
        public const string UploadURL = "{71B1F43A-EAD9-4C8F-86D7-566BE83F5B49}";
        /// <summary>
        /// WorkingDirectory, UserWorkingDirectory and UsersDirectory are three separate keys with
        /// different text. Reading one never yields a value stored under another.
        /// </summary>
        public const string WorkingDirectory = "{41760CCF-0035-4F0A-A0FE-F8245CD8C9D7}";
        public const string UserType = "{FB1321A7-8370-428A-8764-F1200F15F084}";
        public const string SecurityCode = "{97E2E243-3297-4EC1-AF35-EAF001AA6AC3}";
        /// <summary>
        /// InternetUserName, UserName and FacilityUserName are distinct keys. Only the GUID
        /// identifier is held here; the setting values stored under these keys are not part of this
        /// class.
        /// </summary>
        public const string InternetUserName = "{F710408F-5837-4C12-82C8-CB4D362C32C4}";
        /// <summary>
        /// Holds only the identifier under which this setting is kept, not the setting itself. The
        /// same applies to SecurityCode and NewSecurityCode.
        /// </summary>
        public const string InternetPassword = "{D7AE89AF-FAC5-4DFB-876B-9211F2E651AF}";
        public const string JobRecordsDownloadDays = "{C8FB472A-5968-4738-A4DE-B7DFAECD986B}";
        /// <summary>
        /// Top, left, width and height are four independent keys. Nothing in this class groups
        /// them, so code that stores or restores these bounds must name each key itself. The same
        /// holds for the MainForm and NotifyPosition keys.
        /// </summary>
        public const string PlaybarTop = "{36150821-E212-4269-9895-1B1D29A5EF9C}";
        public const string PlaybarLeft = "{1AD1110C-77FE-49D1-93F4-FD8FBA79EDB4}";
        public const string PlaybarWidth = "{2716BDBC-F738-4E23-AD81-EE2207F0F312}";
        public const string PlaybarHeight = "{BB5F22FB-C161-4C87-8C74-85F0988ECB2A}";
        public const string OutlookbarWidth = "{4B881B8A-C020-45A5-A030-D6E0CAFC7C26}";
        /// <summary>
        /// PlaybarSize is a key of its own, with different text from PlaybarWidth and
        /// PlaybarHeight.
        /// </summary>
        public const string PlaybarSize = "{EC02F71E-38AC-4D10-B6AC-80EFC0003C56}";
        public const string UserName = "{80DD0537-44D4-489E-9DAA-1C4391FE4294}";
        public const string FacilityUserName = "{CC327A2E-FDED-4CA3-A615-CF9041BD6271}";
        public const string Volume = "{1C3FF9B1-6351-4F99-9C61-748CF68017BD}";
        public const string Speed = "{F9AC2E64-2210-43F6-BCDC-076116048DD9}";
        public const string NormalRewind = "{78335F28-CA43-4608-9C89-9E46BCEEAB27}";
        public const string FastRewind = "{5BC9FCF1-F014-4170-B216-353C3251959D}";
        public const string AllowedToEditSecurityCode = "{8085C47C-7528-49E0-9159-8F04FB1DF19B}";
        public const string ConfirmEndJobCommands = "{8E4D806C-A0C3-40E9-84A5-0EC5785F7DCE}";
        public const string LicensedTo = "{5B50B11A-6624-4245-A5FB-5E254DD4EB43}";
        public const string UserWorkingDirectory = "{F23649AA-5390-4054-9DE3-ADA2984833F4}";
        public const string FacilityName = "{7668D1BA-784D-4061-9914-92DA8E7FDDC8}";
        public const string InternetEncryption = "{BB261613-08D2-41B9-9440-DBD0BA1305C5}";
        public const string Language = "{DA2D3A76-FEEA-4E0C-88D7-B2EA0AD8DB10}";
        public const string AllowedOfflineAccess = "{F584671C-6838-4C6E-88E4-AE40551C0A87}";
        public const string ChangedSecurity = "{266025DB-D7EA-447C-B7DC-E1B38E1EAB36}";
        public const string ComplexSecurity = "{27A1CD58-2128-4723-A4AF-D011B5FBD2D6}";
        public const string DatabaseTime = "{135A8399-94F8-48D9-857B-09B1EEFEC58D}";
        public const string ExeName = "{ABE10909-49E0-4D78-80A2-913C9BFEDC7B}";
        public const string HideInternetSecurityTab = "{61D912E0-582D-4509-82AA-EA756E279F0A}";
        /// <summary>
        /// The name begins with a lower-case letter and C# names are case-sensitive. Its parsed
        /// field is hWndGuid, spelled the same way.
        /// </summary>
        public const string hWnd = "{DC5E4DA8-2923-445D-BA8D-ED5C023CBB7C}";
        public const string LastSecurityChange = "{793F3221-FA63-49F0-A81D-7E444C4FE254}";
        public const string MinimumSecurityLength = "{A10573B6-11BC-4D89-8E43-2D28C43C4904}";
        public const string MustTypeSecurity = "{EBAC78D9-C1C5-4DEA-8015-D2B05DE2979A}";
        public const string NewSecurityCode = "{DEC100F6-AE3D-445C-83B1-F9BCA9D40B3D}";
        /// <summary>
        /// NumberOfFailedLogins and FailedLoginAttempts hold different GUID text. They are two keys
        /// and cannot be used in place of each other.
        /// </summary>
        public const string NumberOfFailedLogins = "{554D10A5-C3B3-4918-A8FE-FB32A1D6E4F8}";
        public const string OnLine = "{092936A3-7D10-4B11-8C70-229626A99C21}";
        public const string PasswordHistory = "{6F39DD3A-8673-4D12-8805-883170EFAD20}";
        public const string SecurityExpiry = "{B3532378-4385-46B0-B244-EC53EBAAFCE3}";
        public const string SettingsLoaded = "{9980596D-D561-496B-B275-987673AEA825}";
        public const string StartLockout = "{A383ED5D-D24C-452C-A07B-CF2C10EEA13B}";
        public const string SubmitterAccount = "{9EC3162B-6978-4895-93DF-B3A0BEE7D7A6}";
        public const string Timeout = "{F7011ACB-AECB-44F5-9A65-A1635328CE69}";
        public const string UserId = "{80834D0B-8344-4E90-8E0C-E71B019D7739}";
        public const string UsersDirectory = "{BD3F07C5-B8DF-4F2C-AE68-73255BCF690C}";
        public const string ReadingPaneDisplayedAuthor = "{CD84D0ED-A3EC-48E0-A1BF-4AD041CC2E91}";
        public const string ReadingPaneDisplayedTypist = "{117EA63B-8BC6-40B7-83F8-9ADA7286676B}";
        public const string JobType = "{2B8AE2CC-D678-427B-B74F-D905454A4DCD}";
        public const string Department = "{A12682D8-E620-4DBA-A5DE-E43BCDCF1489}";
        public const string InactivityMins = "{E0D31606-7EE9-4FF4-A625-9E340EA1A65F}";
        public const string ADEnabled = "{186D7E15-75BA-4CFC-9E0F-0DFD4BAC183F}";
        /// <summary>
        /// FailedLoginAttempts, TimeOfLockOut and LockOutMinutes are separate from StartLockout
        /// above; each key has its own GUID text.
        /// </summary>
        public const string FailedLoginAttempts = "{6B2080C0-7F5F-4977-8434-8354A84D8E9F}";
        public const string TimeOfLockOut = "{DA09CB4C-2E93-4525-90DE-D82A8D72A556}";
        public const string LockOutMinutes = "{424351A6-CF9A-4FB8-A9EF-F8ABCD5CF00F}";
        public const string FontType = "{BF1A5D28-8F7D-4D6F-B182-A38363A95977}";
        public const string FontSize = "{8FE1251F-43CF-4A44-A689-AFCBB5B829D2}";
        public const string ImporterAddIn = "{CCEFCB61-8E5E-47CE-AD41-79F8415D30E2}";
        public const string RemoveAfterImport = "{3E198556-E3D2-4489-B2B8-B8C54BB33377}";
        /// <summary>
        /// This name is all capitals and is distinct from DrabeTiaURL above. The two keys have
        /// different values and must not be swapped.
        /// </summary>
        public const string DRABETIA = "{B8DED0B2-956B-4007-B086-E7F913226DDB}";
        /// <summary>
        /// A new setting needs its own constant here. If callers need a Guid, it also needs a field
        /// below that parses it. Nothing in this class checks that a constant has a matching field,
        /// or that two constants hold different text.
        /// </summary>
        public const string AuthorSavePassword = "{98B05B42-133A-48F0-A4FB-E18810DC82F8}";
        public const string TypistSavePassword = "{C9B6FC60-FC8D-4DB7-97B5-A81859EB20EA}";
        public const string LastAuthorCode = "{6CCFE9B1-5E92-474F-B4B6-5A0C5C64A514}";
        public const string LastTypistCode = "{9EBD31AB-81CF-4359-8D83-EAB2C875F7FD}";
        /// <summary>
        /// AutoHideProperties and AutohideMainWindow differ in the case of the h, and they hold
        /// different GUID text. Each must be spelled exactly as declared.
        /// </summary>
        public const string AutoHideProperties = "{0F41B878-DAD0-43F1-8276-48818BFF1650}";
        /// <summary>
        /// WindowAlwaysOnTop and JobWindowAlwaysOnTop are distinct keys with different GUID text.
        /// </summary>
        public const string WindowAlwaysOnTop = "{435F3A14-DCD4-4D49-ABB9-ABBBFA8E94D6}";
        public const string ConnectionLogin = "{C9EEDBDC-975D-423C-BA55-50294818E29B}";
        public const string DisableSavingNewJob = "{DE2BE1CA-D18E-46BC-A1E6-E2D0023600B0}";
        public const string AutoStartDragon = "{1CF71008-A4BF-4289-8D63-2A0EE49FDB21}";
        public const string SendToTypist = "{EEC4B6C9-3A15-4648-BAF3-4ECCA43C770F}";
        public const string CompleteJob = "{9C743005-EC94-4892-ACB5-C24EC0B68AFB}";
        public const string SignAndComplete = "{D23A47D5-A51E-4B27-A317-CF4274D800CE}";
        /// <summary>
        /// JobCompletionOption is a separate key from SendToTypist, CompleteJob and
        /// SignAndComplete, with its own GUID text.
        /// </summary>
        public const string JobCompletionOption = "{7314DCC4-6518-4A05-92C4-C2B9B5D3E9B5}";
        public const string ArchiveVoxFiles = "{23A74A55-89F3-4016-8269-916413ACDC27}";
        public const string ArchiveDays = "{0773E029-6FF6-44C3-8CCB-B499E234FD93}";
        public const string AllowedToImportJobs = "{D9D5F24B-D9D1-41B6-93E3-3183CAD61334}";
        public const string RoamingPathIgnored = "{64A0EE22-A0AB-46C3-9AE4-DFF9E04B74E2}";
        public const string EmailServer = "{411CBB09-AE6E-445A-90AF-0383B33B5DC1}";
        public const string ImportURL = "{B3B27016-37EE-49BD-A9B1-142C7EE26CBD}";
        public const string EmailFrom = "{06467B3E-4F42-4FFF-A5A9-E9C8DB90ECD0}";
        public const string JobWindowAlwaysOnTop = "{E90B73AA-CAB9-43EB-B2E5-67D8FFB94737}";
        /// <summary>
        /// MinimizeToSystemTray and MinimizeToTaskbar are separate keys; setting one does not
        /// affect a lookup by the other.
        /// </summary>
        public const string MinimizeToSystemTray = "{1AAA1633-27BB-4C3D-AF86-D908EA24AC37}";
        public const string AutohideMainWindow = "{CAF87FC6-77A7-4D24-A1F4-5070735CE829}";
        public const string AllowedToManage = "{312955FE-6D64-4B0D-B59B-4A2A6908EFFA}";
        public const string CancelPressed = "{54D109EE-A01A-4381-A197-60C11D6B5386}";
        public const string ChangedFolderOrColumn = "{18311C64-65AF-455C-B433-E1D169BAE06D}";
        public const string ChatEnabled = "{C6603526-119D-42E8-8FEC-A94333778575}";
        /// <summary>
        /// CountdownTimer and ShowCountdownTimer hold different GUID text, so each is looked up on
        /// its own.
        /// </summary>
        public const string CountdownTimer = "{1FDF4E04-5021-4414-8DAC-093AD10ED2B0}";
        public const string DisplayJobInfo = "{4E9542E9-0BD2-4B5F-AA99-79AA9916BFDF}";
        public const string DisplayWordProcessor = "{ABF5156D-CBE2-4A7B-81FD-572615C4B6FB}";
        public const string DisplayMediaPlayer = "{EC457455-098B-4DB4-8A64-4A70E33487C7}";
        public const string FolderDisplay = "{E13B0FBD-B190-4AE7-B6B6-6E4CD8C16FF9}";
        public const string FolderNameDisplay = "{58949C85-ED33-48D8-9376-7D186EEF6600}";
        public const string ColorDisplay = "{8C8AB75E-A461-42EB-A314-5678586768A1}";
        public const string Grid = "{E344C619-835F-41C8-BDBE-9E6FAB14810B}";
        public const string ColumnDisplay = "{97473BF6-19A8-41C0-8F74-BAC215104B34}";
        public const string ColumnNameDisplay = "{ABA47C23-E18B-48A7-A2A4-8AC77A3D6496}";
        /// <summary>
        /// Notify is a key of its own, separate from the twelve keys that follow. The Notify...Jobs
        /// keys and the Notify...JobsMethod keys each hold their own GUID text.
        /// </summary>
        public const string Notify = "{F9B0D65E-ED87-453C-A4E9-FDB64C1D4A38}";
        public const string NotifyMyJobs = "{95C11297-7DAB-4DF5-9A3A-BA2A17F5F5D3}";
        public const string NotifyMyPriorityJobs = "{EAAE8156-6B1F-47D1-9303-D331EC7AD4EF}";
        public const string NotifyMyOverdueJobs = "{807891DA-436B-4808-93ED-5B467F066577}";
        public const string NotifyOtherJobs = "{C32F771B-E48C-4A7B-BAED-5CD1C59CB2EE}";
        public const string NotifyOtherPriorityJobs = "{B48A6EFE-0CCB-4405-9D21-2DB73F2F922D}";
        public const string NotifyOtherOverdueJobs = "{36A0354E-EF25-4EF0-87A1-412381A75DDB}";
        /// <summary>
        /// Each of these six Method keys pairs by name with one of the six Notify...Jobs keys
        /// above. The pairing exists only in the names; their GUID texts are unrelated.
        /// </summary>
        public const string NotifyMyJobsMethod = "{63213A0E-8450-4DF7-B9EF-800F2E0458BE}";
        public const string NotifyMyPriorityJobsMethod = "{0AF2E166-1385-4C02-9541-F9E5FDA4EDDF}";
        public const string NotifyMyOverdueJobsMethod = "{73C24712-86F8-4070-8D9B-6A4B53D33A6B}";
        public const string NotifyOtherJobsMethod = "{19100C21-AD6D-4C45-B95E-C97D01D2D32E}";
        public const string NotifyOtherPriorityJobsMethod = "{7C6C5012-84CB-4591-B52D-A5CAA22C9B3E}";
        public const string NotifyOtherOverdueJobsMethod = "{38D072C4-3FD4-45EF-871E-29F73F806C0A}";
        /// <summary>
        /// The sound path keys are numbered 1 to 6, while the hot key keys further down are
        /// numbered 0 to 6. Code that builds these names from a loop index has to start at the
        /// matching base.
        /// </summary>
        public const string NotifySoundPath1 = "{6D241621-2DF2-4DD3-AE41-B60E476FC943}";
        public const string NotifySoundPath2 = "{59746341-4D06-485B-832A-E274B1B74EB5}";
        public const string NotifySoundPath3 = "{180BE43F-3621-44D7-8AC3-70A61A25BA71}";
        public const string NotifySoundPath4 = "{E7C15007-CF5E-4467-B17D-BE97922B2125}";
        public const string NotifySoundPath5 = "{83D4FCDE-434D-4086-9ED1-A4DD4052A2D3}";
        public const string NotifySoundPath6 = "{8B78F52B-7F95-4333-AEC8-D0EE66B06249}";
        public const string NotifyReminder = "{2F48575D-CB61-4048-B2CB-6ED91C0244E9}";
        public const string NotifyReminderInterval = "{542C1F21-C5A4-491A-9362-AFC1C5B1E137}";
        public const string NotifyReminderCount = "{FA532040-F9C0-4DEA-BCC5-46BD51D3BBDD}";
        public const string NotifyPositionLeft = "{D51C2E85-5038-4434-B6C8-083AF4775CD2}";
        public const string NotifyPositionTop = "{03B3717A-491D-4DA9-A558-B1F18A5D8941}";
        public const string UseJobScrollbar = "{F6B982D2-3E95-46BE-AF64-223DFFB5DCB0}";
        public const string TypistSkin = "{81111783-EBC4-43AB-8D61-AF80BED02066}";
        public const string TypistScripts = "{71B6431A-B9D6-4631-AD08-C89DD51E5496}";
        public const string TypistScriptsOverwrite = "{1E882AFC-D5FA-44B5-98DA-E72C9271225E}";
        public const string HardwarePlay = "{1F31E9F8-6217-46B3-8193-EEFC05B6203E}";
        public const string HardwareRewind = "{BD22BEF1-9AA5-4F78-970E-EC39A034B40F}";
        public const string HardwareForward = "{B41C1503-6C81-48FF-8E57-0E97E653B4E9}";
        public const string HardwareStop = "{3F1366C0-2C73-413A-86E2-EC7AB3B0B31A}";
        public const string HardwarePause = "{1A5F0C03-874C-4FC5-B458-AE1202EA12F4}";
        public const string HardwareResume = "{CAB8B5BE-E7DE-421B-832C-F807FFC15B11}";
        public const string HardwareRecord = "{65FC1D3F-91BC-416C-85DF-E4E68553C5ED}";
        /// <summary>
        /// WordTemplate, WordProcessor and DisplayWordProcessor are three separate keys with
        /// different GUID text.
        /// </summary>
        public const string WordTemplate = "{D5810E0B-375C-4191-8840-68BEFEA76A7B}";
        public const string AllowDocumentSaveWarning = "{F552938D-3BCA-4039-94FE-53B7B59DCE6F}";
        public const string AllowedToSplitJobs = "{431B8BA1-8EE2-4BCF-9737-88FFEE28F8B0}";
        public const string ShowCountdownTimer = "{0C3DBE93-BEBE-4AC7-B8DE-DDF6F45AF361}";
        public const string WordProcessor = "{5DB313CB-D1DB-4424-A594-C548DA38562D}";
        public const string PauseRewind = "{1B9439CD-8D9C-4CD3-B988-9E9A5B73FCF8}";
        public const string PreviewSeconds = "{0E7C89E0-4001-4C07-85B8-32CD59B57D9D}";
        /// <summary>
        /// MainformTop has a lower-case f, while its three neighbours use MainForm. Its parsed
        /// field keeps the same spelling: MainformTopGuid.
        /// </summary>
        public const string MainformTop = "{A4637BA6-CDA7-44A7-9528-027B0F475806}";
        public const string MainFormLeft = "{48B38764-8432-4378-A790-8F78AA5AC0F1}";
        public const string MainFormWidth = "{02B502CC-6B38-4F02-997C-5BD1E80C0C9E}";
        public const string MainFormHeight = "{BAC26A12-54F5-4A4D-87B2-5E2500C3BC01}";
        public const string NewWorkNotification = "{68116246-EF10-46EB-98A7-F67B451D7C42}";
        /// <summary>
        /// Each Allowed... key in this run has its own GUID text and its own parsed field with Guid
        /// appended to the name.
        /// </summary>
        public const string AllowedToSelectJobs = "{3D7488A9-708F-451F-A125-DB685887829E}";
        public const string AllowedToAllocateToThemselves = "{8766AB2F-8F0A-484E-A504-96D50E41B4B5}";
        public const string AllowedToRejectJobs = "{003DD6DE-6435-41D2-8A93-6734968C427A}";
        public const string AllowedToAllocateToOtherTypists = "{96DBF7F3-A182-4226-96CE-68909E100DB3}";
        public const string AllowedAdvancedAllocation = "{A3D4A11D-CF9C-4241-A802-09ADF6DA63FA}";
        public const string AllowedToEditJobs = "{A34AAC13-A3CD-412E-B73D-29018397024D}";
        /// <summary>
        /// AutoRefresh and RefreshInterval are distinct from JobRecordsAutoRefresh and
        /// JobRecordsRefreshInterval further down; each key holds its own GUID text.
        /// </summary>
        public const string AutoRefresh = "{4766F654-753D-4CF2-824F-91BEBDAD5F20}";
        public const string RefreshInterval = "{051C7F1C-FB76-4A66-AC06-CAA9F783F8BA}";
        public const string MinimizeToTaskbar = "{B1C32378-E9D6-42A2-A454-88F8574B8C19}";
        /// <summary>
        /// LastTypistId, LastTypistEmailId and LastTypistEmailUserId are separate keys, and
        /// TypistId further down is another. None of them shares GUID text with another.
        /// </summary>
        public const string LastTypistId = "{BA40BA51-A773-43BC-9426-09ED1AE2463B}";
        public const string LastTypistEmailId = "{EC858831-3093-42A1-B1C3-B6F58C292B05}";
        public const string LastTypistEmailUserId = "{88A691FC-7358-42F9-9545-52BFAD65780D}";
        public const string WindowMaximised = "{79ED6DB0-3773-4B13-9CD9-03E6C561098B}";
        public const string NotifyDepartments = "{2B9C45E4-C9B1-4C8A-81FF-719E9D367216}";
        public const string NotifyAuthors = "{60901BC2-F4AE-4EE8-B346-2EBA1EF76D0B}";
        /// <summary>
        /// DisplaySRForm, SpellAutoCheck and the six SpeechRecognitionCorrection keys through the
        /// highlight background key have no Guid field in this class. Callers that need a Guid for
        /// them must parse the constant themselves.
        /// </summary>
        public const string DisplaySRForm = "{EC15056C-66C2-4A84-A104-A05D4737BCBC}";
        public const string SpellAutoCheck = "{67CBD5ED-C99A-4A06-946B-DBA8B2EA6B65}";
        public const string SpeechRecognitionCorrectionFont = "{A6828940-0B15-4E40-B89E-5A3EB141610B}";
        public const string SpeechRecognitionCorrectionFontSize = "{9ACB6DAF-DE03-4C15-9084-4BC2C8D338C9}";
        public const string SpeechRecognitionCorrectionHighlighting = "{DC203DF3-14A3-49CC-BEF5-AA050333FBD3}";
        public const string SpeechRecognitionCorrectionSyncAudio = "{DC71E38E-1804-4F11-9D03-3F7726402AF2}";
        public const string SpeechRecognitionCorrectionHighlightForeground = "{BB8C874D-69C3-471C-A80A-D5796DB39492}";
        public const string SpeechRecognitionCorrectionHighlightBackground = "{E018D3E6-1BF6-4039-A517-BFA7E3BF3175}";
        /// <summary>
        /// Five controls (Play, Stop, FastForward, Rewind and Record) each get a Behavior, an
        /// Action and a ComplementaryAction key, fifteen in all. Each of the fifteen has its own
        /// GUID text and its own parsed field.
        /// </summary>
        public const string PlayBehavior = "{2776628F-4A34-4A38-82B5-67C8F805B007}";
        public const string PlayAction = "{811E9435-918B-4442-86E5-335EE1C8F86C}";
        public const string PlayComplementaryAction = "{9CEB5BD4-0BBD-49C7-98B0-559D5189F14F}";
        public const string StopBehavior = "{E17F6131-8932-4480-998B-DD6D9527B443}";
        public const string StopAction = "{0BF74114-8252-47CF-8787-7DE79B3EFAA8}";
        public const string StopComplementaryAction = "{74A9DFD2-5E01-4316-8849-B50EDD4AF2F1}";
        public const string FastForwardBehavior = "{7094C542-BEE4-4DCE-A3EC-5E6235CE2934}";
        public const string FastForwardAction = "{EBED839D-D410-4DCD-A8B3-454293E00236}";
        public const string FastForwardComplementaryAction = "{F5DAFCDE-51C2-426E-AFFC-93EB4DBC17B8}";
        public const string RewindBehavior = "{9E06C917-A982-4464-A340-D21D37E43430}";
        public const string RewindAction = "{FBD6096D-8E79-4D94-9061-DA86CEA1FAC3}";
        public const string RewindComplementaryAction = "{24049678-1949-4064-B6D2-1A2F4A7246A6}";
        public const string RecordBehavior = "{638D1CC1-5441-463F-B194-60D1562E95FD}";
        public const string RecordAction = "{42C8D5F9-B1C9-4CF3-97FB-1AE52E07FE96}";
        public const string RecordComplementaryAction = "{15562B1B-6859-42FD-A5A1-79CD3B2DD314}";
        public const string NeverGoOffline = "{5E08D311-3E11-4784-A0BF-15E7F407BC47}";
        public const string NotAllowedToSkipUserField = "{0E0CEA34-CAB1-44CE-91F8-0E28534E3B70}";
        public const string AllowLessDataInUserField = "{3801FD61-69F0-48C9-8840-FCEACE28A236}";
        public const string DragonVersion = "{A44DFF15-94DC-45C0-9E05-32322EBB6B52}";
        public const string VirtualChannelAudioQuality = "{F5E7B760-2D7A-4711-8D02-36C058D9AF01}";
        public const string ShowErrorIfUserFieldSkipped = "{BA93F759-D46E-4778-8DB3-0BBC263F1800}";
        public const string SupportPageURL = "{F9663EFB-247F-43D8-9E31-58B5F0C31A06}";
        public const string Mobile = "{2EFC7E8A-7D28-4D4F-92FD-CE73342A7465}";
        public const string Email = "{1A263F08-1C4F-417C-9609-CE74D59FA51C}";
        public const string AltTypist = "{1F472426-9154-4108-8B2F-14FC4E5C22E1}";
        public const string PrefTypist = "{132E67A7-1B52-4434-B400-66E2CD168749}";
        public const string LastAuthorId = "{AE9B431E-3482-482D-80A2-D81754ACBBCF}";
        public const string AllowedToChangeJobRouting = "{4651ECCF-9563-48A6-898C-D28DD0548541}";
        public const string AllowedAdvancedJobRouting = "{713ABF6A-6CA6-4E4B-AD10-F87A6EC7D59E}";
        /// <summary>
        /// JobRecordsAutoRefresh and JobRecordsRefreshInterval hold different text from AutoRefresh
        /// and RefreshInterval, so the two pairs are read and written separately.
        /// </summary>
        public const string JobRecordsAutoRefresh = "{027327DE-2E31-4992-B745-3E3821E155CE}";
        public const string JobRecordsRefreshInterval = "{DCEF68D7-3157-4BA5-9FC0-0C9736E4ADFF}";
        public const string AutostartNewJob = "{4334411E-EE59-4F91-BA33-BFE3AB1E91C2}";
        public const string ReuseKeyfield = "{6D303E6E-D2B7-47C4-AB63-58EE57869A39}";
        public const string Microphone = "{55BBC56B-E227-45A7-BD2D-756EC188F144}";
        public const string PreTypeReview = "{F42DC914-EAE7-42BF-82E3-46B6CC7D818D}";
        public const string PostTypeReview = "{4E72DE94-E81F-48DF-8FDC-F0BDB266EEA6}";
        public const string AskForDepartment = "{1A119AC2-218D-4323-9CD6-74FC5972C6CA}";
        public const string AskForJobType = "{4B56008B-CC4B-4333-B898-0F8D4D7FFEC8}";
        public const string NextJobNumber = "{1074A6E6-3DAA-4821-ACD8-102A08C9A376}";
        public const string UseLocalSREngine = "{7F3B6710-090E-42E0-B856-6C14CFA7B5CC}";
        public const string SREngine = "{5DEEAF0D-20A8-447C-8A0B-743D6DFA122E}";
        public const string SRUserId = "{EDBBDDFE-C708-47D4-9C99-92D490058F6A}";
        public const string SRContext = "{E50BDE87-1A74-442A-8097-0DFD86EABA5E}";
        public const string SRForegroundRecognition = "{B23BF26F-D38B-4B83-9FD6-9C1D9FA80C02}";
        public const string SRServerRecognition = "{7F7CE873-32C8-4E93-B4D2-0310EB6E06CA}";
        public const string SRSelfCorrection = "{686830B0-9412-4EE4-9DFD-70D7FCDF107A}";
        public const string AllowedToChangeJobType = "{D81020FA-27B2-4A93-832D-9F561DF6F103}";
        public const string AllowedToChangeDepartment = "{E2D03F23-8B76-4285-941E-840FF19993A8}";
        public const string AllowedToDictate = "{63365166-ACD7-4C82-8A09-53DDA22309F8}";
        public const string AllowedToReview = "{58B35051-062E-4328-AB5A-58FC899E3114}";
        public const string AllowedToChangePriority = "{B3B181D5-3BA6-406F-992B-5893E1E02422}";
        public const string AllowedToChangeJobWhileReviewing = "{EE39F7F2-4EFC-45B5-B027-E5E73FC6F17F}";
        public const string AllowedToChangePreTypeReviewFlag = "{BD92B383-900E-459B-9182-84E96F209906}";
        public const string AllowedToChangePostTypeReviewFlag = "{B0F53BBC-CEAA-4F27-AB1E-FE12855479EF}";
        public const string AllowedToDoJobStatusEnquiry = "{974AF7ED-7A77-470F-A8CA-DB55DF442163}";
        public const string AllowedToChangeJobStatus = "{154F12F1-43FC-47DE-842D-8A9EB230DAC6}";
        /// <summary>
        /// LastAuthorEmailId and LastAuthorEmailUserId sit apart from LastAuthorId and
        /// LastAuthorCode in this list. The order of constants carries no meaning; only the names
        /// and text matter.
        /// </summary>
        public const string LastAuthorEmailId = "{103CF57A-F855-436D-BE82-6A13F9DCA506}";
        public const string LastAuthorEmailUserId = "{392C3B54-131C-4485-AEB3-8B4F32A1737D}";
        public const string TypistId = "{784DBF6A-2E0B-4C85-8880-2B54435A8FA2}";
        /// <summary>
        /// The SpeechMike installed keys (classic barcoder, classic, plain and 2) are four separate
        /// keys. Each device button action below has its own key as well.
        /// </summary>
        public const string SpeechMikeClassicBarcoderInstalled = "{124F6E98-1D85-457B-AD36-62EAAF47B619}";
        public const string SpeechMikeClassicInstalled = "{98664523-D4F8-4FF5-82B0-2ECD04E197B7}";
        public const string SpeechMikeInstalled = "{48FBDF7B-793E-410F-ACB5-D186504FAA2F}";
        public const string SpeechMikeRecordButtonToggle = "{A060E4CB-45AB-478B-BE41-10AA88CEE8C8}";
        public const string SpeechMikePlayButtonToggle = "{FEDD4FE3-DA77-48DB-9015-C61A0E4C2970}";
        public const string SpeechMikeLeftCustomButtonAction = "{2B844E17-7FFF-4DCF-B2E8-7DF078B4043B}";
        public const string SpeechMikeRightCustomButtonAction = "{AEA9D99D-171C-4654-9D65-547982DCF8AF}";
        public const string SpeechMike2Installed = "{2E794568-A1EC-45B0-A72F-640116FC1CD8}";
        public const string SpeechMikeF1CustomButtonAction = "{1B2CA02B-1A49-4D38-B44C-4F008307635A}";
        public const string SpeechMikeF2CustomButtonAction = "{3256C552-59F0-4C0D-8502-C8796AA2E959}";
        public const string SpeechMikeF3CustomButtonAction = "{90809B2C-4781-492A-8FE0-75AA9587F6F1}";
        public const string SpeechMikeF4CustomButtonAction = "{43531BE4-1949-4154-A936-184555E0106D}";
        public const string SpeechMikeInstructCustomButtonAction = "{AA1CEC00-CCC5-410C-B30E-51B13900C3E2}";
        /// <summary>
        /// FootPedalType is separate from the four numbered button action keys, which run from 1 to
        /// 4, and from the two toggle keys.
        /// </summary>
        public const string FootPedalType = "{66B6787A-31A9-44BA-B503-954C01C6A897}";
        public const string FootPedalButtonAction1 = "{78FDC363-685D-492B-8BA5-DD04E9FDED6C}";
        public const string FootPedalButtonAction2 = "{6177898A-672C-4B80-ADC6-12684B5E6816}";
        public const string FootPedalButtonAction3 = "{2B3324B6-80ED-4A05-B7A7-46B2D816A1C9}";
        public const string FootPedalButtonAction4 = "{689A1708-FB31-472F-B27D-3FD313D558FD}";
        public const string FootPedalRecordButtonToggle = "{68C371D8-885B-4D8F-B76C-88F20E89577C}";
        public const string FootPedalPlayButtonToggle = "{3CC41FC6-6CA3-4A2C-9F71-2783D8A66E44}";
        /// <summary>
        /// Seven HotKeyFunction keys and seven HotKey keys share the suffixes 0 through 6. Each
        /// holds its own GUID text, and its parsed field appends Guid after the suffix, as in
        /// HotKey_0Guid.
        /// </summary>
        public const string HotKeyFunction_0 = "{669D8A03-6FC2-4C41-8B91-2B1AF0886D6B}";
        public const string HotKeyFunction_1 = "{73B8FE70-B003-4562-A636-17728717D1A9}";
        public const string HotKeyFunction_2 = "{D526212D-B9B4-4D1F-B6C0-C39F1CB63356}";
        public const string HotKeyFunction_3 = "{EFE85EE7-B9F9-478E-87F3-001A935E1309}";
        public const string HotKeyFunction_4 = "{378AC595-E81B-421A-997A-7C999B92FA1D}";
        public const string HotKeyFunction_5 = "{F1905C97-6463-4CE3-A635-05E23C4AC2DC}";
        public const string HotKeyFunction_6 = "{A33FEBF3-6AE0-472B-9547-C55280B0D417}";
        public const string HotKey_0 = "{73358CCC-DF79-4306-9961-6E4233DA0AAF}";
        public const string HotKey_1 = "{805DDD0C-B866-4728-BCBC-C9A07DD3E5CD}";
        public const string HotKey_2 = "{935D6B75-B663-4E38-BE6E-9114E756BDE1}";
        public const string HotKey_3 = "{E48313F1-4F5D-40D6-97ED-11E07E708969}";
        public const string HotKey_4 = "{F84817E0-A05C-4962-A93B-23A3E9A8DA54}";
        public const string HotKey_5 = "{9C7D7594-49EC-41BA-B85C-E7C367A3FF70}";
        public const string HotKey_6 = "{E3035C1E-E569-4055-A9F0-131BA6634F09}";
        public const string PowerMicInstalled = "{F13F857D-C2F6-46B1-9659-7794ED7F634F}";
        public const string PowerMicRecordButtonToggle = "{558C3DBA-5E21-4E02-8B67-6FE0223928C3}";
        public const string PowerMicPlayButtonToggle = "{D26E921F-6C72-4E3F-8909-FC5FE106EA81}";
        public const string PowerMicUpperLeftCustomButtonAction = "{0C4ED748-8B1B-467F-8F64-37245A48794A}";
        public const string PowerMicTranscribeCustomButtonAction = "{87FC6C14-1E65-4C5F-B45B-FA860B77840B}";
        public const string PowerMicUpperRightCustomButtonAction = "{538CB29E-DAF5-4C5B-8B7D-D0C6CDA4DE93}";
        public const string PowerMicLowerLeftCustomButtonAction = "{4063D277-3180-45A7-B239-FB1696DBE0C6}";
        public const string PowerMicLowerMiddleCustomButtonAction = "{F06991E8-2893-4B57-887E-6F4B603C4703}";
        public const string PowerMicLowerRightCustomButtonAction = "{8DE546DE-1AC9-4CB0-99D4-C0D18D3AC212}";
        public const string PowerMicBarCodeEnter = "{1958CFFA-A577-41C4-B14E-C286EBBF752B}";
        /// <summary>
        /// The six PhilipsDpm constants are parsed into fields under other names:
        /// Philips9400InstalledGuid, DPM9400DelGuid, DPM9400JogDownGuid, DPM9400JogUpGuid,
        /// DPM9400JogPressedGuid and DPM9400FileCopyPathGuid. A search for PhilipsDpm...Guid finds
        /// nothing.
        /// </summary>
        public const string PhilipsDpmInstalled = "{E468136E-41A3-456D-9448-52035B0326D7}";
        public const string PhilipsDpmDelete = "{998E5B8A-3469-4F47-BFF8-0909D21F9527}";
        public const string PhilipsDpmJobDown = "{3CD1817E-0EC8-4838-8B0E-63FDC47C3CA8}";
        public const string PhilipsDpmJobUp = "{FC414898-4B5D-4A47-BAB0-9CA5753FF463}";
        public const string PhilipsDpmJobPressed = "{6CBAAC35-7BD3-4F48-99A4-C78B5B197FA6}";
        public const string PhilipsDpmFileCopyPath = "{4E9E2E65-819D-482F-92A0-C85FD5926AA6}";
        /// <summary>
        /// VISInstalled, eight numbered button action keys (1 to 8), and the bar code, mic and
        /// speaker keys. Each of these has its own parsed field with Guid appended.
        /// </summary>
        public const string VISInstalled = "{78C176CB-EC8E-4820-B1D0-2D44F53D07BB}";
        public const string VISButton1Action = "{596B9C0A-CDC5-476B-A716-AC2DD0D9E5A5}";
        public const string VISButton2Action = "{408B3C3A-1E34-445D-96B1-45586E32C338}";
        public const string VISButton3Action = "{385246DB-D9C7-4075-8C14-FC9772817D28}";
        public const string VISButton4Action = "{806E6723-DED9-4A64-A7E8-6491BF020627}";
        public const string VISButton5Action = "{199B616E-E3F9-4ACB-AC4E-FDCE20FF78D3}";
        public const string VISButton6Action = "{3DC9C39A-DC0B-49C6-9EC5-88F8D798FD7E}";
        public const string VISButton7Action = "{9EEEB120-6309-4922-93C0-B143D06EB1EC}";
        public const string VISButton8Action = "{996DBDDB-CF63-4D28-A969-C9F1FFF747BD}";
        public const string VISMicBarCodeEnter = "{1E33914C-9A75-4BF5-AE2B-921A161C1D62}";
        public const string VISMic = "{05B3BD85-B988-46B2-AE66-90CCB38568C4}";
        public const string VISSpeaker = "{FA67C3E9-FC60-4EFD-8B6D-888E3D39ACC4}";
        /// <summary>
        /// These three keys carry a c_ prefix that is part of the name. Their parsed fields keep it
        /// in full, as in c_English_HandheldGuid.
        /// </summary>
        public const string c_English_Handheld = "{D9B471B9-7004-45C4-8FF8-E9A974EF2DF5}";
        public const string c_English_External = "{E19EBC01-6E3D-43BC-9885-A7D98A0CB5EE}";
        public const string c_English_Base = "{CE9AB40E-9DA7-4001-88D2-96BAB388BE2B}";
        public const string OlympusMikeInstalled = "{C63A6A31-1BA4-4941-AAF5-F1EB6DD0E7B3}";
        public const string OlympusMikeDisplay = "{3BE993D4-2002-408D-AD6F-C43A5C19C6BE}";
        public const string OlympusMikeIndex = "{53E05189-C480-4430-A7BD-D300D9954250}";
        public const string OlympusMikeErase = "{A8A8572A-4A70-442E-A1F6-9E4105DFB1AB}";
        public const string OlympusMikeFolder = "{78904FD0-EB33-4892-874B-1321314FBF64}";
        public const string OlympusMikeRecordButtonToggle = "{FFBF108F-8ADF-431E-BB52-8796ED3A99B4}";
        public const string OlympusMikePlayButtonToggle = "{C83B0EF7-D133-4578-949F-31A3A9125153}";
        public const string OlympusDR2000Installed = "{02D75875-C776-4E24-92D3-A49917E6C4AC}";
        public const string OlympusDR2000ACustomButtonAction = "{CF50D49D-5D54-4D99-BB81-F5945F885A19}";
        public const string OlympusDR2000BCustomButtonAction = "{86311821-73A3-4E67-8FD7-F4A9472A8F7A}";
        public const string OlympusDR2000NewCustomButtonAction = "{0B8ADEFA-5C4D-4C2C-BF5F-18B61C6B31C7}";
        public const string OlympusDR2000RearCustomButtonAction = "{3EE52B92-0661-41CA-A5B2-4B16140E6C45}";
        /// <summary>
        /// This name uses Dr2000 where its neighbours use DR2000, and C# names are case-sensitive.
        /// Its parsed field is OlympusDr2000SensitivityGuid.
        /// </summary>
        public const string OlympusDr2000Sensitivity = "{CF38CB35-D286-4516-AA75-63E170C27B3D}";
        public const string OlympusDR2000BeepSound = "{3B8075C5-9C51-49AF-A127-1AA6A8F28321}";
        public const string OlympusDR2000Suppression = "{D1B14AE2-1277-4DAA-9B71-D4CA448C2462}";
        public const string OlympusDR1000Installed = "{E2B72EF8-5CCB-4814-8327-B983E7E9A6E4}";
        public const string OlympusDR1000RecordButtonToggle = "{8877FB1B-31DB-4864-BD67-C754F780B95C}";
        public const string OlympusDR1000PlayButtonToggle = "{17EAF084-99B2-4540-948B-A330F8A69361}";
        public const string OlympusDS4000Installed = "{5BAD24E7-98B4-482B-BD96-16AFAE539C4D}";
        public const string OlympusDS4000ButtonA = "{E7BE26D0-B116-4618-A168-C9ED247AE296}";
        public const string OlympusDS4000ButtonB = "{6D2430C5-2EA7-4511-8400-3250B2883C7A}";
        public const string OlympusDS4000ButtonErase = "{9903DF19-8753-431C-80AB-D74C76807A2C}";
        public const string OlympusDS4000ButtonMenu = "{58B600B2-5A6B-4323-9669-B7118599BCCD}";
        public const string OlympusDS4000ButtonNew = "{7AE7267F-7E5D-439A-AB0E-F882B0AE22DF}";
        /// <summary>
        /// OlympusDS5000Installed is the only DS5000 key here. The V3 device button keys F1 to F3
        /// follow as separate entries.
        /// </summary>
        public const string OlympusDS5000Installed = "{E0128A59-F7C4-417E-9EB0-F000931ADBF9}";
        public const string OlympusV3DeviceButtonF1 = "{C8570195-E8F3-4A06-ADC9-8D70F1810256}";
        public const string OlympusV3DeviceButtonF2 = "{D98ECA3D-5C79-430D-A2FB-F5E20ECCCA07}";
        public const string OlympusV3DeviceButtonF3 = "{415A9FDF-F69D-48D7-9C97-5EB4FD36A889}";
        public const string OlympusDevicesDevice = "{853604A2-C604-4C63-8049-F6DF4610389A}";
        public const string OlympusDevicesButtonF1 = "{75E08694-522F-4AE1-BFCC-1A89D075D386}";
        public const string OlympusDevicesButtonF2 = "{908EC09C-64C2-449C-9677-17DF76D41099}";
        public const string OlympusDevicesButtonF3 = "{551E557F-5CE7-4ECB-B708-9B0F1987C898}";
        public const string OlympusDevicesButtonF4 = "{A782BA18-6976-4938-9DCA-5CC33D4B4C5B}";
        public const string OlympusDevicesButtonF5 = "{469DF749-F9AE-4850-9057-9B268CE0A30F}";
        public const string OlympusDevicesSensitivity = "{D96D50CF-B8A0-48E5-9867-205FE13CF233}";
        public const string OlympusDevicesButtonBarcode = "{6F758B5B-4D90-4085-AD6D-02E13BEED2FD}";
        public const string OlympusDevicesButtonErase = "{0A3991AF-F5AD-4C39-954C-9A181DE761FA}";
        public const string OlympusDevicesButtonMenu = "{A657DABA-4552-4964-B17A-84B9F183CD98}";
        public const string OlympusDevicesButtonNew = "{94094DF6-0C20-4DA2-8909-E8284DA3C642}";
        public const string OlympusDevicesButtonIndex = "{225B4B29-A55E-49E1-8AD4-E58A312F3D66}";
        public const string OlympusDevicesButtonFolder = "{182D43F8-E2D5-41ED-B24C-4D33219558DF}";
        public const string OlympusDevicesButtonRev = "{E90D3975-2D53-44C2-8CD4-C8320F5514D3}";
        public const string OlympusDevicesButtonPriority = "{B79B5FF9-4A28-460B-B5BD-97E260953A6A}";
        public const string OlympusDevicesButtonInsert = "{35EFF46D-271C-487E-8EE0-204F5A1162C9}";
        public const string OlympusDevicesButtonApplication = "{36BD1C09-D3B2-4B29-9A39-A12713ED7B23}";
        public const string OlympusDevicesButtonDisplay = "{F069BAC6-7B3D-4F49-8078-8EEE5638E5D4}";
        public const string OlympusDevicesButtonToggle = "{1DD80551-7083-459E-921F-3051AD194117}";
        /// <summary>
        /// OlympusDevicesSensitivity and the Dict, Conf and Var keys are four separate keys, each
        /// with its own GUID text and parsed field.
        /// </summary>
        public const string OlympusDevicesSensitivityDict = "{B80A7264-BB52-40B1-B554-0C984946EB02}";
        public const string OlympusDevicesSensitivityConf = "{D608D0A8-618D-4522-875F-47E01FDD403F}";
        public const string OlympusDevicesSensitivityVar = "{408912A8-55FC-4E54-BB58-C8450D41B1A8}";
        public const string OlympusDevicesBeepSound = "{7AA7FF49-F794-4C0F-A29F-26E0D39CEFEB}";
        public const string OlympusDevicesClickSuppression = "{DCA6737C-F91A-43B6-BE5B-63526C05640C}";
        /// <summary>
        /// ClientFolderStorageLocation through BypassProxy have no Guid field in this class. A
        /// caller needing a Guid must parse the constant itself, for example with new
        /// Guid(ClientCulture).
        /// </summary>
        public const string ClientFolderStorageLocation = "{62D8F385-B494-4FA1-B9CA-1362CAA09525}";
        public const string ClientCulture = "{83E1A77D-F6F2-45C9-AADE-4F3B3D242EF1}";
        public const string ClientDoesNotWantToSeeMessageBox = "{2C112132-C193-4EC5-97F8-5DD3C9CAAF22}";
        public const string ClientMobileWebServiceUrl = "{E0F173D6-4478-45F8-B4D8-DFF8E774A533}";
        public const string ClientTimerDebugLogging = "{88D52E3E-771D-4AE1-97E1-B13D805A5DE9}";
        public const string NextSequenceNumber = "{7F4CD74F-9FBC-4FD1-8106-CBB811E76911}";
        /// <summary>
        /// The Notification... keys hold different GUID text from the Notify... keys above;
        /// NotificationMyJobs and NotifyMyJobs are not the same setting key. NotifyMyJobsGuid and
        /// its siblings parse the Notify... constants only.
        /// </summary>
        public const string NotificationMyJobs = "{3DC7361F-EEE4-4491-9035-B32D7DC341B1}";
        public const string NotificationMyPriorityJobs = "{24CAC9F1-4789-4CCB-9567-2D27555FDFC8}";
        public const string NotificationMyOverdueJobs = "{B84C5010-8F59-4407-B5AF-C0A569145F25}";
        public const string NotificationOtherJobs = "{6CA318B5-B5BF-407C-B788-F0864DD116FE}";
        public const string NotificationOtherPriorityJobs = "{AEBEAE66-C5EF-4B10-9781-71F9C1981FF6}";
        public const string NotificationOtherOverdueJobs = "{F5DB0D20-EA17-4980-88F9-9A6F49E093D2}";
        public const string BypassProxy = "{AB0648C4-9EAC-4C91-B7A7-4A50C2141A3F}";
        /// <summary>
        /// These last four keys get their Guid forms from the readonly fields just below, not from
        /// the list that follows.
        /// </summary>
        public const string DisableCentralizedConfiguration = "{8411C765-440F-41C7-9448-C25A1F0F721B}";
        public const string ClientSettingsRoamingStrategy = "{6FE5F467-601C-43D7-882B-22497F9C14C6}";
        public const string AuthorScripts = "{02115CF0-A9EA-42B1-87C1-E8BEBFD2C0DE}";
        public const string AuthorScriptsOverwrite = "{9C142D1C-8472-4ED1-8576-6BDFBF73E767}";
        /// <summary>
        /// Built from a repeated literal rather than from the constant named
        /// DisableCentralizedConfiguration. Editing that constant's text alone would leave this
        /// Guid with the old value, so both must change together. As a readonly field, it can only
        /// be assigned during type initialization. The same holds for the next three fields.
        /// </summary>
        public static readonly Guid DisableCentralizedConfigurationGuid = new Guid("{8411C765-440F-41C7-9448-C25A1F0F721B}");
        public static readonly Guid ClientSettingsRoamingStrategyGuid = new Guid("{6FE5F467-601C-43D7-882B-22497F9C14C6}");
        public static readonly Guid AuthorScriptsGuid = new Guid("{02115CF0-A9EA-42B1-87C1-E8BEBFD2C0DE}");
        public static readonly Guid AuthorScriptsOverwriteGuid = new Guid("{9C142D1C-8472-4ED1-8576-6BDFBF73E767}");
    
        /// <summary>
        /// From here on, each field is static but not readonly, so any code that can reach it can
        /// assign it. Later readers then see the new value, not the one parsed from the constant.
        /// Each field is parsed once, before first use of any static field of the class. If a
        /// constant's text were not a valid GUID, new Guid would throw FormatException during that
        /// initialization. Every access to a static field would then fail with
        /// TypeInitializationException, though reads of the constants, which are copied into
        /// callers, would still work.
        /// </summary>
        public static System.Guid ServerUrlGuid = new System.Guid(ServerUrl);
        /// <summary>
        /// ToString() on these fields gives the 36-character lower-case D form without braces. For
        /// example, ServerUrlGuid.ToString() does not equal ServerUrl under ordinal comparison.
        /// Compare Guid values instead, or use ToString("B").ToUpperInvariant() to reproduce the
        /// constant's exact text.
        /// </summary>
        public static System.Guid DrabeTiaURLGuid = new System.Guid(DrabeTiaURL);
        public static System.Guid UploadURLGuid = new System.Guid(UploadURL);
        public static System.Guid WorkingDirectoryGuid = new System.Guid(WorkingDirectory);
        public static System.Guid UserTypeGuid = new System.Guid(UserType);
        public static System.Guid SecurityCodeGuid = new System.Guid(SecurityCode);
        public static System.Guid InternetUserNameGuid = new System.Guid(InternetUserName);
        public static System.Guid InternetPasswordGuid = new System.Guid(InternetPassword);
        public static System.Guid JobRecordsDownloadDaysGuid = new System.Guid(JobRecordsDownloadDays);
        public static System.Guid PlaybarTopGuid = new System.Guid(PlaybarTop);
        public static System.Guid PlaybarLeftGuid = new System.Guid(PlaybarLeft);
        public static System.Guid PlaybarWidthGuid = new System.Guid(PlaybarWidth);
        public static System.Guid PlaybarHeightGuid = new System.Guid(PlaybarHeight);
        public static System.Guid OutlookbarWidthGuid = new System.Guid(OutlookbarWidth);
        public static System.Guid PlaybarSizeGuid = new System.Guid(PlaybarSize);
        public static System.Guid UserNameGuid = new System.Guid(UserName);
        public static System.Guid FacilityUserNameGuid = new System.Guid(FacilityUserName);
        public static System.Guid VolumeGuid = new System.Guid(Volume);
        public static System.Guid SpeedGuid = new System.Guid(Speed);
        public static System.Guid NormalRewindGuid = new System.Guid(NormalRewind);
        public static System.Guid FastRewindGuid = new System.Guid(FastRewind);
        public static System.Guid AllowedToEditSecurityCodeGuid = new System.Guid(AllowedToEditSecurityCode);
        public static System.Guid ConfirmEndJobCommandsGuid = new System.Guid(ConfirmEndJobCommands);
        public static System.Guid LicensedToGuid = new System.Guid(LicensedTo);
        public static System.Guid UserWorkingDirectoryGuid = new System.Guid(UserWorkingDirectory);
        public static System.Guid FacilityNameGuid = new System.Guid(FacilityName);
        public static System.Guid InternetEncryptionGuid = new System.Guid(InternetEncryption);
        public static System.Guid LanguageGuid = new System.Guid(Language);
        public static System.Guid AllowedOfflineAccessGuid = new System.Guid(AllowedOfflineAccess);
        public static System.Guid ChangedSecurityGuid = new System.Guid(ChangedSecurity);
        public static System.Guid ComplexSecurityGuid = new System.Guid(ComplexSecurity);
        public static System.Guid DatabaseTimeGuid = new System.Guid(DatabaseTime);
        public static System.Guid ExeNameGuid = new System.Guid(ExeName);
        public static System.Guid HideInternetSecurityTabGuid = new System.Guid(HideInternetSecurityTab);
        /// <summary>
        /// Parsed from the constant spelled hWnd. The field name keeps the lower-case h.
        /// </summary>
        public static System.Guid hWndGuid = new System.Guid(hWnd);
        public static System.Guid LastSecurityChangeGuid = new System.Guid(LastSecurityChange);
        public static System.Guid MinimumSecurityLengthGuid = new System.Guid(MinimumSecurityLength);
        public static System.Guid MustTypeSecurityGuid = new System.Guid(MustTypeSecurity);
        public static System.Guid NewSecurityCodeGuid = new System.Guid(NewSecurityCode);
        public static System.Guid NumberOfFailedLoginsGuid = new System.Guid(NumberOfFailedLogins);
        public static System.Guid OnLineGuid = new System.Guid(OnLine);
        public static System.Guid PasswordHistoryGuid = new System.Guid(PasswordHistory);
        public static System.Guid SecurityExpiryGuid = new System.Guid(SecurityExpiry);
        public static System.Guid SettingsLoadedGuid = new System.Guid(SettingsLoaded);
        public static System.Guid StartLockoutGuid = new System.Guid(StartLockout);
        public static System.Guid SubmitterAccountGuid = new System.Guid(SubmitterAccount);
        public static System.Guid TimeoutGuid = new System.Guid(Timeout);
        public static System.Guid UserIdGuid = new System.Guid(UserId);
        public static System.Guid UsersDirectoryGuid = new System.Guid(UsersDirectory);
        public static System.Guid ReadingPaneDisplayedAuthorGuid = new System.Guid(ReadingPaneDisplayedAuthor);
        public static System.Guid ReadingPaneDisplayedTypistGuid = new System.Guid(ReadingPaneDisplayedTypist);
        public static System.Guid JobTypeGuid = new System.Guid(JobType);
        public static System.Guid DepartmentGuid = new System.Guid(Department);
        public static System.Guid InactivityMinsGuid = new System.Guid(InactivityMins);
        public static System.Guid ADEnabledGuid = new System.Guid(ADEnabled);
        public static System.Guid FailedLoginAttemptsGuid = new System.Guid(FailedLoginAttempts);
        public static System.Guid TimeOfLockOutGuid = new System.Guid(TimeOfLockOut);
        public static System.Guid LockOutMinutesGuid = new System.Guid(LockOutMinutes);
        public static System.Guid FontTypeGuid = new System.Guid(FontType);
        public static System.Guid FontSizeGuid = new System.Guid(FontSize);
        public static System.Guid ImporterAddInGuid = new System.Guid(ImporterAddIn);
        public static System.Guid RemoveAfterImportGuid = new System.Guid(RemoveAfterImport);
        /// <summary>
        /// Parsed from the all-capitals DRABETIA key, not from DrabeTiaURL.
        /// </summary>
        public static System.Guid DRABETIAGuid = new System.Guid(DRABETIA);
        public static System.Guid AuthorSavePasswordGuid = new System.Guid(AuthorSavePassword);
        public static System.Guid TypistSavePasswordGuid = new System.Guid(TypistSavePassword);
        public static System.Guid LastAuthorCodeGuid = new System.Guid(LastAuthorCode);
        public static System.Guid LastTypistCodeGuid = new System.Guid(LastTypistCode);
        public static System.Guid AutoHidePropertiesGuid = new System.Guid(AutoHideProperties);
        public static System.Guid WindowAlwaysOnTopGuid = new System.Guid(WindowAlwaysOnTop);
        public static System.Guid ConnectionLoginGuid = new System.Guid(ConnectionLogin);
        public static System.Guid DisableSavingNewJobGuid = new System.Guid(DisableSavingNewJob);
        public static System.Guid AutoStartDragonGuid = new System.Guid(AutoStartDragon);
        public static System.Guid SendToTypistGuid = new System.Guid(SendToTypist);
        public static System.Guid CompleteJobGuid = new System.Guid(CompleteJob);
        public static System.Guid SignAndCompleteGuid = new System.Guid(SignAndComplete);
        public static System.Guid JobCompletionOptionGuid = new System.Guid(JobCompletionOption);
        public static System.Guid ArchiveVoxFilesGuid = new System.Guid(ArchiveVoxFiles);
        public static System.Guid ArchiveDaysGuid = new System.Guid(ArchiveDays);
        public static System.Guid AllowedToImportJobsGuid = new System.Guid(AllowedToImportJobs);
        public static System.Guid RoamingPathIgnoredGuid = new System.Guid(RoamingPathIgnored);
        public static System.Guid EmailServerGuid = new System.Guid(EmailServer);
        public static System.Guid ImportURLGuid = new System.Guid(ImportURL);
        public static System.Guid EmailFromGuid = new System.Guid(EmailFrom);
        public static System.Guid JobWindowAlwaysOnTopGuid = new System.Guid(JobWindowAlwaysOnTop);
        public static System.Guid MinimizeToSystemTrayGuid = new System.Guid(MinimizeToSystemTray);
        public static System.Guid AutohideMainWindowGuid = new System.Guid(AutohideMainWindow);
        public static System.Guid AllowedToManageGuid = new System.Guid(AllowedToManage);
        public static System.Guid CancelPressedGuid = new System.Guid(CancelPressed);
        public static System.Guid ChangedFolderOrColumnGuid = new System.Guid(ChangedFolderOrColumn);
        public static System.Guid ChatEnabledGuid = new System.Guid(ChatEnabled);
        public static System.Guid CountdownTimerGuid = new System.Guid(CountdownTimer);
        public static System.Guid DisplayJobInfoGuid = new System.Guid(DisplayJobInfo);
        public static System.Guid DisplayWordProcessorGuid = new System.Guid(DisplayWordProcessor);
        public static System.Guid DisplayMediaPlayerGuid = new System.Guid(DisplayMediaPlayer);
        public static System.Guid FolderDisplayGuid = new System.Guid(FolderDisplay);
        public static System.Guid FolderNameDisplayGuid = new System.Guid(FolderNameDisplay);
        public static System.Guid ColorDisplayGuid = new System.Guid(ColorDisplay);
        public static System.Guid GridGuid = new System.Guid(Grid);
        public static System.Guid ColumnDisplayGuid = new System.Guid(ColumnDisplay);
        public static System.Guid ColumnNameDisplayGuid = new System.Guid(ColumnNameDisplay);
        public static System.Guid NotifyGuid = new System.Guid(Notify);
        public static System.Guid NotifyMyJobsGuid = new System.Guid(NotifyMyJobs);
        public static System.Guid NotifyMyPriorityJobsGuid = new System.Guid(NotifyMyPriorityJobs);
        public static System.Guid NotifyMyOverdueJobsGuid = new System.Guid(NotifyMyOverdueJobs);
        public static System.Guid NotifyOtherJobsGuid = new System.Guid(NotifyOtherJobs);
        public static System.Guid NotifyOtherPriorityJobsGuid = new System.Guid(NotifyOtherPriorityJobs);
        public static System.Guid NotifyOtherOverdueJobsGuid = new System.Guid(NotifyOtherOverdueJobs);
        public static System.Guid NotifyMyJobsMethodGuid = new System.Guid(NotifyMyJobsMethod);
        public static System.Guid NotifyMyPriorityJobsMethodGuid = new System.Guid(NotifyMyPriorityJobsMethod);
        public static System.Guid NotifyMyOverdueJobsMethodGuid = new System.Guid(NotifyMyOverdueJobsMethod);
        public static System.Guid NotifyOtherJobsMethodGuid = new System.Guid(NotifyOtherJobsMethod);
        public static System.Guid NotifyOtherPriorityJobsMethodGuid = new System.Guid(NotifyOtherPriorityJobsMethod);
        public static System.Guid NotifyOtherOverdueJobsMethodGuid = new System.Guid(NotifyOtherOverdueJobsMethod);
        public static System.Guid NotifySoundPath1Guid = new System.Guid(NotifySoundPath1);
        public static System.Guid NotifySoundPath2Guid = new System.Guid(NotifySoundPath2);
        public static System.Guid NotifySoundPath3Guid = new System.Guid(NotifySoundPath3);
        public static System.Guid NotifySoundPath4Guid = new System.Guid(NotifySoundPath4);
        public static System.Guid NotifySoundPath5Guid = new System.Guid(NotifySoundPath5);
        public static System.Guid NotifySoundPath6Guid = new System.Guid(NotifySoundPath6);
        public static System.Guid NotifyReminderGuid = new System.Guid(NotifyReminder);
        public static System.Guid NotifyReminderIntervalGuid = new System.Guid(NotifyReminderInterval);
        public static System.Guid NotifyReminderCountGuid = new System.Guid(NotifyReminderCount);
        public static System.Guid NotifyPositionLeftGuid = new System.Guid(NotifyPositionLeft);
        public static System.Guid NotifyPositionTopGuid = new System.Guid(NotifyPositionTop);
        public static System.Guid UseJobScrollbarGuid = new System.Guid(UseJobScrollbar);
        public static System.Guid TypistSkinGuid = new System.Guid(TypistSkin);
        public static System.Guid TypistScriptsGuid = new System.Guid(TypistScripts);
        public static System.Guid TypistScriptsOverwriteGuid = new System.Guid(TypistScriptsOverwrite);
        public static System.Guid HardwarePlayGuid = new System.Guid(HardwarePlay);
        public static System.Guid HardwareRewindGuid = new System.Guid(HardwareRewind);
        public static System.Guid HardwareForwardGuid = new System.Guid(HardwareForward);
        public static System.Guid HardwareStopGuid = new System.Guid(HardwareStop);
        public static System.Guid HardwarePauseGuid = new System.Guid(HardwarePause);
        public static System.Guid HardwareResumeGuid = new System.Guid(HardwareResume);
        public static System.Guid HardwareRecordGuid = new System.Guid(HardwareRecord);
        public static System.Guid WordTemplateGuid = new System.Guid(WordTemplate);
        public static System.Guid AllowDocumentSaveWarningGuid = new System.Guid(AllowDocumentSaveWarning);
        public static System.Guid AllowedToSplitJobsGuid = new System.Guid(AllowedToSplitJobs);
        public static System.Guid ShowCountdownTimerGuid = new System.Guid(ShowCountdownTimer);
        public static System.Guid WordProcessorGuid = new System.Guid(WordProcessor);
        public static System.Guid PauseRewindGuid = new System.Guid(PauseRewind);
        public static System.Guid PreviewSecondsGuid = new System.Guid(PreviewSeconds);
        /// <summary>
        /// Keeps the lower-case f of MainformTop, unlike the three MainForm fields that follow.
        /// </summary>
        public static System.Guid MainformTopGuid = new System.Guid(MainformTop);
        public static System.Guid MainFormLeftGuid = new System.Guid(MainFormLeft);
        public static System.Guid MainFormWidthGuid = new System.Guid(MainFormWidth);
        public static System.Guid MainFormHeightGuid = new System.Guid(MainFormHeight);
        public static System.Guid NewWorkNotificationGuid = new System.Guid(NewWorkNotification);
        public static System.Guid AllowedToSelectJobsGuid = new System.Guid(AllowedToSelectJobs);
        public static System.Guid AllowedToAllocateToThemselvesGuid = new System.Guid(AllowedToAllocateToThemselves);
        public static System.Guid AllowedToRejectJobsGuid = new System.Guid(AllowedToRejectJobs);
        public static System.Guid AllowedToAllocateToOtherTypistsGuid = new System.Guid(AllowedToAllocateToOtherTypists);
        public static System.Guid AllowedAdvancedAllocationGuid = new System.Guid(AllowedAdvancedAllocation);
        public static System.Guid AllowedToEditJobsGuid = new System.Guid(AllowedToEditJobs);
        public static System.Guid AutoRefreshGuid = new System.Guid(AutoRefresh);
        public static System.Guid RefreshIntervalGuid = new System.Guid(RefreshInterval);
        public static System.Guid MinimizeToTaskbarGuid = new System.Guid(MinimizeToTaskbar);
        public static System.Guid LastTypistIdGuid = new System.Guid(LastTypistId);
        public static System.Guid LastTypistEmailIdGuid = new System.Guid(LastTypistEmailId);
        public static System.Guid LastTypistEmailUserIdGuid = new System.Guid(LastTypistEmailUserId);
        public static System.Guid WindowMaximisedGuid = new System.Guid(WindowMaximised);
        public static System.Guid NotifyDepartmentsGuid = new System.Guid(NotifyDepartments);
        public static System.Guid NotifyAuthorsGuid = new System.Guid(NotifyAuthors);
        /// <summary>
        /// Follows NotifyAuthorsGuid directly. The DisplaySRForm, SpellAutoCheck and
        /// SpeechRecognitionCorrection constants between them in the constant list have no fields
        /// here.
        /// </summary>
        public static System.Guid PlayBehaviorGuid = new System.Guid(PlayBehavior);
        public static System.Guid PlayActionGuid = new System.Guid(PlayAction);
        public static System.Guid PlayComplementaryActionGuid = new System.Guid(PlayComplementaryAction);
        public static System.Guid StopBehaviorGuid = new System.Guid(StopBehavior);
        public static System.Guid StopActionGuid = new System.Guid(StopAction);
        public static System.Guid StopComplementaryActionGuid = new System.Guid(StopComplementaryAction);
        public static System.Guid FastForwardBehaviorGuid = new System.Guid(FastForwardBehavior);
        public static System.Guid FastForwardActionGuid = new System.Guid(FastForwardAction);
        public static System.Guid FastForwardComplementaryActionGuid = new System.Guid(FastForwardComplementaryAction);
        public static System.Guid RewindBehaviorGuid = new System.Guid(RewindBehavior);
        public static System.Guid RewindActionGuid = new System.Guid(RewindAction);
        public static System.Guid RewindComplementaryActionGuid = new System.Guid(RewindComplementaryAction);
        public static System.Guid RecordBehaviorGuid = new System.Guid(RecordBehavior);
        public static System.Guid RecordActionGuid = new System.Guid(RecordAction);
        public static System.Guid RecordComplementaryActionGuid = new System.Guid(RecordComplementaryAction);
        public static System.Guid NeverGoOfflineGuid = new System.Guid(NeverGoOffline);
        public static System.Guid NotAllowedToSkipUserFieldGuid = new System.Guid(NotAllowedToSkipUserField);
        public static System.Guid AllowLessDataInUserFieldGuid = new System.Guid(AllowLessDataInUserField);
        public static System.Guid DragonVersionGuid = new System.Guid(DragonVersion);
        public static System.Guid VirtualChannelAudioQualityGuid = new System.Guid(VirtualChannelAudioQuality);
        public static System.Guid ShowErrorIfUserFieldSkippedGuid = new System.Guid(ShowErrorIfUserFieldSkipped);
        public static System.Guid SupportPageURLGuid = new System.Guid(SupportPageURL);
        public static System.Guid MobileGuid = new System.Guid(Mobile);
        public static System.Guid EmailGuid = new System.Guid(Email);
        public static System.Guid AltTypistGuid = new System.Guid(AltTypist);
        public static System.Guid PrefTypistGuid = new System.Guid(PrefTypist);
        public static System.Guid LastAuthorIdGuid = new System.Guid(LastAuthorId);
        public static System.Guid AllowedToChangeJobRoutingGuid = new System.Guid(AllowedToChangeJobRouting);
        public static System.Guid AllowedAdvancedJobRoutingGuid = new System.Guid(AllowedAdvancedJobRouting);
        public static System.Guid JobRecordsAutoRefreshGuid = new System.Guid(JobRecordsAutoRefresh);
        public static System.Guid JobRecordsRefreshIntervalGuid = new System.Guid(JobRecordsRefreshInterval);
        public static System.Guid AutostartNewJobGuid = new System.Guid(AutostartNewJob);
        public static System.Guid ReuseKeyfieldGuid = new System.Guid(ReuseKeyfield);
        public static System.Guid MicrophoneGuid = new System.Guid(Microphone);
        public static System.Guid PreTypeReviewGuid = new System.Guid(PreTypeReview);
        public static System.Guid PostTypeReviewGuid = new System.Guid(PostTypeReview);
        public static System.Guid AskForDepartmentGuid = new System.Guid(AskForDepartment);
        public static System.Guid AskForJobTypeGuid = new System.Guid(AskForJobType);
        public static System.Guid NextJobNumberGuid = new System.Guid(NextJobNumber);
        public static System.Guid UseLocalSREngineGuid = new System.Guid(UseLocalSREngine);
        public static System.Guid SREngineGuid = new System.Guid(SREngine);
        public static System.Guid SRUserIdGuid = new System.Guid(SRUserId);
        public static System.Guid SRContextGuid = new System.Guid(SRContext);
        public static System.Guid SRForegroundRecognitionGuid = new System.Guid(SRForegroundRecognition);
        public static System.Guid SRServerRecognitionGuid = new System.Guid(SRServerRecognition);
        public static System.Guid SRSelfCorrectionGuid = new System.Guid(SRSelfCorrection);
        public static System.Guid AllowedToChangeJobTypeGuid = new System.Guid(AllowedToChangeJobType);
        public static System.Guid AllowedToChangeDepartmentGuid = new System.Guid(AllowedToChangeDepartment);
        public static System.Guid AllowedToDictateGuid = new System.Guid(AllowedToDictate);
        public static System.Guid AllowedToReviewGuid = new System.Guid(AllowedToReview);
        public static System.Guid AllowedToChangePriorityGuid = new System.Guid(AllowedToChangePriority);
        public static System.Guid AllowedToChangeJobWhileReviewingGuid = new System.Guid(AllowedToChangeJobWhileReviewing);
        public static System.Guid AllowedToChangePreTypeReviewFlagGuid = new System.Guid(AllowedToChangePreTypeReviewFlag);
        public static System.Guid AllowedToChangePostTypeReviewFlagGuid = new System.Guid(AllowedToChangePostTypeReviewFlag);
        public static System.Guid AllowedToDoJobStatusEnquiryGuid = new System.Guid(AllowedToDoJobStatusEnquiry);
        public static System.Guid AllowedToChangeJobStatusGuid = new System.Guid(AllowedToChangeJobStatus);
        public static System.Guid LastAuthorEmailIdGuid = new System.Guid(LastAuthorEmailId);
        public static System.Guid LastAuthorEmailUserIdGuid = new System.Guid(LastAuthorEmailUserId);
        public static System.Guid TypistIdGuid = new System.Guid(TypistId);
        public static System.Guid SpeechMikeClassicBarcoderInstalledGuid = new System.Guid(SpeechMikeClassicBarcoderInstalled);
        public static System.Guid SpeechMikeClassicInstalledGuid = new System.Guid(SpeechMikeClassicInstalled);
        public static System.Guid SpeechMikeInstalledGuid = new System.Guid(SpeechMikeInstalled);
        public static System.Guid SpeechMikeRecordButtonToggleGuid = new System.Guid(SpeechMikeRecordButtonToggle);
        public static System.Guid SpeechMikePlayButtonToggleGuid = new System.Guid(SpeechMikePlayButtonToggle);
        public static System.Guid SpeechMikeLeftCustomButtonActionGuid = new System.Guid(SpeechMikeLeftCustomButtonAction);
        public static System.Guid SpeechMikeRightCustomButtonActionGuid = new System.Guid(SpeechMikeRightCustomButtonAction);
        public static System.Guid SpeechMike2InstalledGuid = new System.Guid(SpeechMike2Installed);
        public static System.Guid SpeechMikeF1CustomButtonActionGuid = new System.Guid(SpeechMikeF1CustomButtonAction);
        public static System.Guid SpeechMikeF2CustomButtonActionGuid = new System.Guid(SpeechMikeF2CustomButtonAction);
        public static System.Guid SpeechMikeF3CustomButtonActionGuid = new System.Guid(SpeechMikeF3CustomButtonAction);
        public static System.Guid SpeechMikeF4CustomButtonActionGuid = new System.Guid(SpeechMikeF4CustomButtonAction);
        public static System.Guid SpeechMikeInstructCustomButtonActionGuid = new System.Guid(SpeechMikeInstructCustomButtonAction);
        public static System.Guid FootPedalTypeGuid = new System.Guid(FootPedalType);
        public static System.Guid FootPedalButtonAction1Guid = new System.Guid(FootPedalButtonAction1);
        public static System.Guid FootPedalButtonAction2Guid = new System.Guid(FootPedalButtonAction2);
        public static System.Guid FootPedalButtonAction3Guid = new System.Guid(FootPedalButtonAction3);
        public static System.Guid FootPedalButtonAction4Guid = new System.Guid(FootPedalButtonAction4);
        public static System.Guid FootPedalRecordButtonToggleGuid = new System.Guid(FootPedalRecordButtonToggle);
        public static System.Guid FootPedalPlayButtonToggleGuid = new System.Guid(FootPedalPlayButtonToggle);
        public static System.Guid HotKeyFunction_0Guid = new System.Guid(HotKeyFunction_0);
        public static System.Guid HotKeyFunction_1Guid = new System.Guid(HotKeyFunction_1);
        public static System.Guid HotKeyFunction_2Guid = new System.Guid(HotKeyFunction_2);
        public static System.Guid HotKeyFunction_3Guid = new System.Guid(HotKeyFunction_3);
        public static System.Guid HotKeyFunction_4Guid = new System.Guid(HotKeyFunction_4);
        public static System.Guid HotKeyFunction_5Guid = new System.Guid(HotKeyFunction_5);
        public static System.Guid HotKeyFunction_6Guid = new System.Guid(HotKeyFunction_6);
        public static System.Guid HotKey_0Guid = new System.Guid(HotKey_0);
        public static System.Guid HotKey_1Guid = new System.Guid(HotKey_1);
        public static System.Guid HotKey_2Guid = new System.Guid(HotKey_2);
        public static System.Guid HotKey_3Guid = new System.Guid(HotKey_3);
        public static System.Guid HotKey_4Guid = new System.Guid(HotKey_4);
        public static System.Guid HotKey_5Guid = new System.Guid(HotKey_5);
        public static System.Guid HotKey_6Guid = new System.Guid(HotKey_6);
        public static System.Guid PowerMicInstalledGuid = new System.Guid(PowerMicInstalled);
        public static System.Guid PowerMicRecordButtonToggleGuid = new System.Guid(PowerMicRecordButtonToggle);
        public static System.Guid PowerMicPlayButtonToggleGuid = new System.Guid(PowerMicPlayButtonToggle);
        public static System.Guid PowerMicUpperLeftCustomButtonActionGuid = new System.Guid(PowerMicUpperLeftCustomButtonAction);
        public static System.Guid PowerMicTranscribeCustomButtonActionGuid = new System.Guid(PowerMicTranscribeCustomButtonAction);
        public static System.Guid PowerMicUpperRightCustomButtonActionGuid = new System.Guid(PowerMicUpperRightCustomButtonAction);
        public static System.Guid PowerMicLowerLeftCustomButtonActionGuid = new System.Guid(PowerMicLowerLeftCustomButtonAction);
        public static System.Guid PowerMicLowerMiddleCustomButtonActionGuid = new System.Guid(PowerMicLowerMiddleCustomButtonAction);
        public static System.Guid PowerMicLowerRightCustomButtonActionGuid = new System.Guid(PowerMicLowerRightCustomButtonAction);
        public static System.Guid PowerMicBarCodeEnterGuid = new System.Guid(PowerMicBarCodeEnter);
        /// <summary>
        /// Parsed from PhilipsDpmInstalled even though the field name differs. This is where the
        /// PhilipsDpm constants' Guid forms are declared.
        /// </summary>
        public static System.Guid Philips9400InstalledGuid = new System.Guid(PhilipsDpmInstalled);
        public static System.Guid DPM9400DelGuid = new System.Guid(PhilipsDpmDelete);
        /// <summary>
        /// DPM9400JogDownGuid, DPM9400JogUpGuid and DPM9400JogPressedGuid parse the constants
        /// spelled PhilipsDpmJobDown, PhilipsDpmJobUp and PhilipsDpmJobPressed. Renaming either
        /// side means following this pairing by hand.
        /// </summary>
        public static System.Guid DPM9400JogDownGuid = new System.Guid(PhilipsDpmJobDown);
        public static System.Guid DPM9400JogUpGuid = new System.Guid(PhilipsDpmJobUp);
        public static System.Guid DPM9400JogPressedGuid = new System.Guid(PhilipsDpmJobPressed);
        public static System.Guid DPM9400FileCopyPathGuid = new System.Guid(PhilipsDpmFileCopyPath);
        public static System.Guid VISInstalledGuid = new System.Guid(VISInstalled);
        public static System.Guid VISButton1ActionGuid = new System.Guid(VISButton1Action);
        public static System.Guid VISButton2ActionGuid = new System.Guid(VISButton2Action);
        public static System.Guid VISButton3ActionGuid = new System.Guid(VISButton3Action);
        public static System.Guid VISButton4ActionGuid = new System.Guid(VISButton4Action);
        public static System.Guid VISButton5ActionGuid = new System.Guid(VISButton5Action);
        public static System.Guid VISButton6ActionGuid = new System.Guid(VISButton6Action);
        public static System.Guid VISButton7ActionGuid = new System.Guid(VISButton7Action);
        public static System.Guid VISButton8ActionGuid = new System.Guid(VISButton8Action);
        public static System.Guid VISMicBarCodeEnterGuid = new System.Guid(VISMicBarCodeEnter);
        public static System.Guid VISMicGuid = new System.Guid(VISMic);
        public static System.Guid VISSpeakerGuid = new System.Guid(VISSpeaker);
        /// <summary>
        /// The c_ prefix carries over from the constant names into these three field names.
        /// </summary>
        public static System.Guid c_English_HandheldGuid = new System.Guid(c_English_Handheld);
        public static System.Guid c_English_ExternalGuid = new System.Guid(c_English_External);
        public static System.Guid c_English_BaseGuid = new System.Guid(c_English_Base);
        public static System.Guid OlympusMikeInstalledGuid = new System.Guid(OlympusMikeInstalled);
        public static System.Guid OlympusMikeDisplayGuid = new System.Guid(OlympusMikeDisplay);
        public static System.Guid OlympusMikeIndexGuid = new System.Guid(OlympusMikeIndex);
        public static System.Guid OlympusMikeEraseGuid = new System.Guid(OlympusMikeErase);
        public static System.Guid OlympusMikeFolderGuid = new System.Guid(OlympusMikeFolder);
        public static System.Guid OlympusMikeRecordButtonToggleGuid = new System.Guid(OlympusMikeRecordButtonToggle);
        public static System.Guid OlympusMikePlayButtonToggleGuid = new System.Guid(OlympusMikePlayButtonToggle);
        public static System.Guid OlympusDR2000InstalledGuid = new System.Guid(OlympusDR2000Installed);
        public static System.Guid OlympusDR2000ACustomButtonActionGuid = new System.Guid(OlympusDR2000ACustomButtonAction);
        public static System.Guid OlympusDR2000BCustomButtonActionGuid = new System.Guid(OlympusDR2000BCustomButtonAction);
        public static System.Guid OlympusDR2000NewCustomButtonActionGuid = new System.Guid(OlympusDR2000NewCustomButtonAction);
        public static System.Guid OlympusDR2000RearCustomButtonActionGuid = new System.Guid(OlympusDR2000RearCustomButtonAction);
        /// <summary>
        /// Keeps the Dr2000 spelling of its constant, unlike the DR2000 fields around it.
        /// </summary>
        public static System.Guid OlympusDr2000SensitivityGuid = new System.Guid(OlympusDr2000Sensitivity);
        public static System.Guid OlympusDR2000BeepSoundGuid = new System.Guid(OlympusDR2000BeepSound);
        public static System.Guid OlympusDR2000SuppressionGuid = new System.Guid(OlympusDR2000Suppression);
        public static System.Guid OlympusDR1000InstalledGuid = new System.Guid(OlympusDR1000Installed);
        public static System.Guid OlympusDR1000RecordButtonToggleGuid = new System.Guid(OlympusDR1000RecordButtonToggle);
        public static System.Guid OlympusDR1000PlayButtonToggleGuid = new System.Guid(OlympusDR1000PlayButtonToggle);
        public static System.Guid OlympusDS4000InstalledGuid = new System.Guid(OlympusDS4000Installed);
        public static System.Guid OlympusDS4000ButtonAGuid = new System.Guid(OlympusDS4000ButtonA);
        public static System.Guid OlympusDS4000ButtonBGuid = new System.Guid(OlympusDS4000ButtonB);
        public static System.Guid OlympusDS4000ButtonEraseGuid = new System.Guid(OlympusDS4000ButtonErase);
        public static System.Guid OlympusDS4000ButtonMenuGuid = new System.Guid(OlympusDS4000ButtonMenu);
        public static System.Guid OlympusDS4000ButtonNewGuid = new System.Guid(OlympusDS4000ButtonNew);
        public static System.Guid OlympusDS5000InstalledGuid = new System.Guid(OlympusDS5000Installed);
        public static System.Guid OlympusV3DeviceButtonF1Guid = new System.Guid(OlympusV3DeviceButtonF1);
        public static System.Guid OlympusV3DeviceButtonF2Guid = new System.Guid(OlympusV3DeviceButtonF2);
        public static System.Guid OlympusV3DeviceButtonF3Guid = new System.Guid(OlympusV3DeviceButtonF3);
        /// <summary>
        /// The OlympusDevices fields parse their constants one to one and keep the same names with
        /// Guid appended.
        /// </summary>
        public static System.Guid OlympusDevicesDeviceGuid = new System.Guid(OlympusDevicesDevice);
        public static System.Guid OlympusDevicesButtonF1Guid = new System.Guid(OlympusDevicesButtonF1);
        public static System.Guid OlympusDevicesButtonF2Guid = new System.Guid(OlympusDevicesButtonF2);
        public static System.Guid OlympusDevicesButtonF3Guid = new System.Guid(OlympusDevicesButtonF3);
        public static System.Guid OlympusDevicesButtonF4Guid = new System.Guid(OlympusDevicesButtonF4);
        public static System.Guid OlympusDevicesButtonF5Guid = new System.Guid(OlympusDevicesButtonF5);
        public static System.Guid OlympusDevicesSensitivityGuid = new System.Guid(OlympusDevicesSensitivity);
        public static System.Guid OlympusDevicesButtonBarcodeGuid = new System.Guid(OlympusDevicesButtonBarcode);
        public static System.Guid OlympusDevicesButtonEraseGuid = new System.Guid(OlympusDevicesButtonErase);
        public static System.Guid OlympusDevicesButtonMenuGuid = new System.Guid(OlympusDevicesButtonMenu);
        public static System.Guid OlympusDevicesButtonNewGuid = new System.Guid(OlympusDevicesButtonNew);
        public static System.Guid OlympusDevicesButtonIndexGuid = new System.Guid(OlympusDevicesButtonIndex);
        public static System.Guid OlympusDevicesButtonFolderGuid = new System.Guid(OlympusDevicesButtonFolder);
        public static System.Guid OlympusDevicesButtonRevGuid = new System.Guid(OlympusDevicesButtonRev);
        public static System.Guid OlympusDevicesButtonPriorityGuid = new System.Guid(OlympusDevicesButtonPriority);
        public static System.Guid OlympusDevicesButtonInsertGuid = new System.Guid(OlympusDevicesButtonInsert);
        public static System.Guid OlympusDevicesButtonApplicationGuid = new System.Guid(OlympusDevicesButtonApplication);
        public static System.Guid OlympusDevicesButtonDisplayGuid = new System.Guid(OlympusDevicesButtonDisplay);
        public static System.Guid OlympusDevicesButtonToggleGuid = new System.Guid(OlympusDevicesButtonToggle);
        public static System.Guid OlympusDevicesSensitivityDictGuid = new System.Guid(OlympusDevicesSensitivityDict);
        public static System.Guid OlympusDevicesSensitivityConfGuid = new System.Guid(OlympusDevicesSensitivityConf);
        public static System.Guid OlympusDevicesSensitivityVarGuid = new System.Guid(OlympusDevicesSensitivityVar);
        public static System.Guid OlympusDevicesBeepSoundGuid = new System.Guid(OlympusDevicesBeepSound);
        /// <summary>
        /// The last parsed field in this list. The Client... constants, NextSequenceNumber, the
        /// Notification... constants and BypassProxy have no field. The final four constants get
        /// theirs from the readonly fields declared before this list.
        /// </summary>
        public static System.Guid OlympusDevicesClickSuppressionGuid = new System.Guid(OlympusDevicesClickSuppression);
    }
}
