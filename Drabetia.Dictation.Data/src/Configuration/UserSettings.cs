/*
 * Declares the per-user configuration model and the scope that user-level settings belong to.
 * UserConfigurationMetadata is a flat set of auto-properties, each tagged with its own Setting
 * identifier string. Properties with Display metadata name a category, an order and resource keys
 * for a label and description, while Range and DefaultValue annotations carry validation bounds
 * and defaults for code that reads the attributes. Properties marked Bindable(false) hold state
 * such as security values, window placement and server addresses that is flagged against data
 * binding. UserScope identifies the user level through one fixed Guid, shared by its Guid
 * attribute and its Id property.
 */
namespace Drabetia.Dictation.Data.Configuration
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Configuration;
    using System.Runtime.InteropServices;

    using Languages = Drabetia.Dictation.Data.Enums.Languages;

    /// <summary>
    /// Apart from UserType, the class holds no logic. Until a property is assigned it keeps the
    /// language default (null, 0, false or DateTime.MinValue), because DefaultValue attributes only
    /// describe a default and never assign one.
    /// </summary>
    [MetadataType(typeof(UserConfiguration))]
    public class UserConfigurationMetadata : IConfigurationModel, IUserConfiguration
    {
        /// <summary>
        /// Category key shared by Volume, Speed, NormalRewind and FastRewind. It is internal,
        /// unlike the private category keys below, so other types in this assembly can place
        /// settings in the same group.
        /// </summary>
        internal const string GeneralPlaybackCategory = "GeneralPlaybackCategory";

        protected const string EmailRegularExpression = @"^([a-zA-Z0-9]+[a-zA-Z0-9._%-]*@(?:[a-zA-Z0-9-]+\.)+[a-zA-Z]{2,4})$";
        protected internal const string UrlRegularExpression =
            @"^(http|https|ftp)\://[a-zA-Z0-9\-\.]+\.[a-zA-Z]{2,3}(:[a-zA-Z0-9]*)?/?([a-zA-Z0-9\-\._\?\,\'/\\\+&amp;%\$#\=~])*[^\.\,\)\(\s]$";
        protected const string FilePathRegularExpression = @"^([a-zA-Z]\:) (\\{1}| ((\\{1}) [^\\] ([^/:*?&lt;&gt;&quot;|]*(?&lt;![ ])))+)$";

        /// <summary>
        /// Protected internal, so derived types and other types in this assembly can group settings
        /// under the general category.
        /// </summary>
        protected internal const string GeneralCategory = "GeneralCategory";
        /// <summary>
        /// These two keys are private, so only properties declared in this class can use them as
        /// GroupName.
        /// </summary>
        private const string ImporterAddInCategory = "ImporterAddInCategory";
        private const string ClientSettingsManagementCategory = "ClientSettingsManagementCategory";

        /// <summary>
        /// Display looks up Name and Description as property names on Properties.Resources, so
        /// renaming a resource entry means changing these strings too. Order 10 puts Language first
        /// among the GeneralCategory settings, which step by 10 through Order 60.
        /// </summary>
        [Setting("{DA2D3A76-FEEA-4E0C-88D7-B2EA0AD8DB10}")]
        [Display(GroupName = GeneralCategory, Order = 10,
            ResourceType = typeof(Properties.Resources), Name = "LanguageName", Description = "LanguageDescription")]
        public Languages Language { get; set; }

        /// <summary>
        /// Range is inclusive, so 0 and 60 pass validation and 61 fails. With no DefaultValue, an
        /// unset value is 0, which lies inside the range.
        /// </summary>
        [Setting("{E0D31606-7EE9-4FF4-A625-9E340EA1A65F}")]
        [Range(0, 60)]
        [Display(GroupName = GeneralCategory, Order = 20,
            ResourceType = typeof(Properties.Resources), Name = "InactivityMinsName", Description = "InactivityMinsDescription")]
        public int InactivityMins { get; set; }

        /// <summary>
        /// The declared default of 7 lies within the inclusive 0 to 365 range.
        /// </summary>
        [Setting("{C8FB472A-5968-4738-A4DE-B7DFAECD986B}")]
        [Range(0, 365)]
        [DefaultValue(7)]
        [Display(GroupName = GeneralCategory, Order = 30,
            ResourceType = typeof(Properties.Resources), Name = "JobRecordsDownloadDaysName", Description = "JobRecordsDownloadDaysDescription")]
        public int JobRecordsDownloadDays { get; set; }

        [Setting("{8E4D806C-A0C3-40E9-84A5-0EC5785F7DCE}")]
        [DefaultValue(true)]
        [Display(GroupName = GeneralCategory, Order = 40,
            ResourceType = typeof(Properties.Resources), Name = "ConfirmEndJobCommandsName", Description = "ConfirmEndJobCommandsDescription")]
        public bool ConfirmEndJobCommands { get; set; }

        /// <summary>
        /// This property has Display metadata in GeneralCategory even though it is marked
        /// Bindable(false). It therefore keeps a label and an order while being flagged against
        /// binding.
        /// </summary>
        [Setting("{B9E38F4C-DFFF-492B-838D-4B49ED7A9EE6}")]
        [Bindable(false)]
        [Display(GroupName = GeneralCategory, Order = 50,
             ResourceType = typeof(Properties.Resources), Name = "ServerUrlName", Description = "ServerUrlDescription")]
        public string DrabeTiaURL { get; set; }

        [Setting("{AB0648C4-9EAC-4C91-B7A7-4A50C2141A3F}")]
        [Display(GroupName = GeneralCategory, Order = 60,
            ResourceType = typeof(Properties.Resources), Name = "BypassProxyName", Description = "BypassProxyDescription")]
        public bool BypassProxy { get; set; }

        /// <summary>
        /// Without Display metadata, this flag has no label, category or order.
        /// </summary>
        [Setting("{8411C765-440F-41C7-9448-C25A1F0F721B}")]
        [Bindable(false)]
        public bool DisableCentralizedConfiguration { get; set; }

        /// <summary>
        /// The playback settings give no Order, unlike the GeneralCategory ones. Volume and Speed
        /// both accept 0 to 10 and declare the midpoint 5 as their default.
        /// </summary>
        [Setting("{1C3FF9B1-6351-4F99-9C61-748CF68017BD}")]
        [Range(0, 10)]
        [DefaultValue(5)]
        [Display(GroupName = GeneralPlaybackCategory,
            ResourceType = typeof(Properties.Resources), Name = "VolumeName", Description = "VolumeDescription")]
        public int Volume { get; set; }

        [Setting("{F9AC2E64-2210-43F6-BCDC-076116048DD9}")]
        [Range(0, 10)]
        [DefaultValue(5)]
        [Display(GroupName = GeneralPlaybackCategory,
            ResourceType = typeof(Properties.Resources), Name = "SpeedName", Description = "SpeedDescription")]
        public int Speed { get; set; }

        /// <summary>
        /// Both rewind ranges start at 1, so 0 fails validation here, whereas it passes for Volume
        /// and Speed. An unset rewind value is the int default 0, so it sits outside its own range
        /// until it is assigned.
        /// </summary>
        [Setting("{78335F28-CA43-4608-9C89-9E46BCEEAB27}")]
        [Range(1, 9)]
        [DefaultValue(5)]
        [Display(GroupName = GeneralPlaybackCategory,
         ResourceType = typeof(Properties.Resources), Name = "NormalRewindName", Description = "NormalRewindDescription")]
        public int NormalRewind { get; set; }

        [Setting("{5BC9FCF1-F014-4170-B216-353C3251959D}")]
        [Range(1, 99)]
        [DefaultValue(10)]
        [Display(GroupName = GeneralPlaybackCategory,
           ResourceType = typeof(Properties.Resources), Name = "FastRewindName", Description = "FastRewindDescription")]
        public int FastRewind { get; set; }

        [Setting("{CCEFCB61-8E5E-47CE-AD41-79F8415D30E2}")]
        [Bindable(false)]
        public string ImporterAddIn { get; set; }

        [Setting("{B3B27016-37EE-49BD-A9B1-142C7EE26CBD}")]
        [Bindable(false)]
        public string ImportURL { get; set; }

        [Setting("{E0F173D6-4478-45F8-B4D8-DFF8E774A533}")]
        [Bindable(false)]
        public string MobileWebServiceUrl { get; set; }

        /// <summary>
        /// This is the only setting in ImporterAddInCategory. Its declared default of false matches
        /// the bool language default.
        /// </summary>
        [Setting("{3E198556-E3D2-4489-B2B8-B8C54BB33377}")]
        [DefaultValue(false)]
        [Display(GroupName = ImporterAddInCategory,
            ResourceType = typeof(Properties.Resources), Name = "RemoveAfterImportName", Description = "RemoveAfterImportDescription")]
        public bool RemoveAfterImport { get; set; }

        /// <summary>
        /// The property type is written fully qualified because the property has the same name as
        /// its enum type. The DefaultValue names the RoamServerSettings member of that enum.
        /// </summary>
        [Bindable(false)]
        [Setting("{6FE5F467-601C-43D7-882B-22497F9C14C6}")]
        [DefaultValue(ClientSettingsRoamingStrategy.RoamServerSettings)]
        [Display(GroupName = ClientSettingsManagementCategory,
            ResourceType = typeof(Properties.Resources), Name = "ClientSettingsRoamingStrategyName", Description = "ClientSettingsRoamingStrategyDescription")]
        public Data.Configuration.ClientSettingsRoamingStrategy ClientSettingsRoamingStrategy { get; set; }
        
        [Setting("{71B1F43A-EAD9-4C8F-86D7-566BE83F5B49}")]
        [Bindable(false)]
        [DefaultValue("")]
        public string UploadURL { get; set; }

        [Setting("{41760CCF-0035-4F0A-A0FE-F8245CD8C9D7}")]
        [Bindable(false)]
        public string WorkingDirectory { get; set; }

        /// <summary>
        /// This property is read-only and virtual, so a user type cannot be assigned. This class
        /// always reports "None", and derived types change the value by overriding the getter.
        /// </summary>
        [Setting("{FB1321A7-8370-428A-8764-F1200F15F084}")]
        [Bindable(false)]
        public virtual string UserType
        {
            get
            {
                return "None";
            }
        }

        [Setting("{97E2E243-3297-4EC1-AF35-EAF001AA6AC3}")]
        [Bindable(false)]
        public string SecurityCode { get; set; }

        [Setting("{F710408F-5837-4C12-82C8-CB4D362C32C4}")]
        [Bindable(false)]
        public string InternetUserName { get; set; }

        [Setting("{D7AE89AF-FAC5-4DFB-876B-9211F2E651AF}")]
        [Bindable(false)]
        public string InternetPassword { get; set; }

        [Setting("{36150821-E212-4269-9895-1B1D29A5EF9C}")]
        [Bindable(false)]
        public int PlaybarTop { get; set; }  

        [Setting("{1AD1110C-77FE-49D1-93F4-FD8FBA79EDB4}")]
        [Bindable(false)]
        public int PlaybarLeft { get; set; }    

        /// <summary>
        /// The declared defaults 15000 and 8000 are descriptive only; the properties start at 0
        /// like PlaybarTop and PlaybarLeft.
        /// </summary>
        [Setting("{2716BDBC-F738-4E23-AD81-EE2207F0F312}")]
        [Bindable(false)]
        [DefaultValue(15000)]
        public int PlaybarWidth { get; set; }      

        [Setting("{BB5F22FB-C161-4C87-8C74-85F0988ECB2A}")]
        [Bindable(false)]
        [DefaultValue(8000)]
        public int PlaybarHeight { get; set; }     

        [Setting("{4B881B8A-C020-45A5-A030-D6E0CAFC7C26}")]
        [Bindable(false)]
        public int OutlookbarWidth { get; set; }     

        [Setting("{80DD0537-44D4-489E-9DAA-1C4391FE4294}")]
        [Bindable(false)]
        public string UserName { get; set; }

        [Setting("{CC327A2E-FDED-4CA3-A615-CF9041BD6271}")]
        [Bindable(false)]
        public string FacilityUserName { get; set; }

        [Setting("{8085C47C-7528-49E0-9159-8F04FB1DF19B}")]
        [Bindable(false)]
        public bool AllowedToEditSecurityCode { get; set; }

        [Setting("{5B50B11A-6624-4245-A5FB-5E254DD4EB43}")]
        [Bindable(false)]
        public string LicensedTo { get; set; }

        [Setting("{F23649AA-5390-4054-9DE3-ADA2984833F4}")]
        [Bindable(false)]
        public string UserWorkingDirectory { get; set; }   

        [Setting("{7668D1BA-784D-4061-9914-92DA8E7FDDC8}")]
        [Bindable(false)]
        public string FacilityName { get; set; }     

        [Setting("{BB261613-08D2-41B9-9440-DBD0BA1305C5}")]
        [Bindable(false)]
        public string InternetEncryption { get; set; }   

        [Setting("{266025DB-D7EA-447C-B7DC-E1B38E1EAB36}")]
        [Bindable(false)]
        public bool ChangedSecurity { get; set; }    

        [Setting("{27A1CD58-2128-4723-A4AF-D011B5FBD2D6}")]
        [Bindable(false)]
        public bool ComplexSecurity { get; set; }    

        /// <summary>
        /// DatabaseTime, LastSecurityChange and StartLockout all read as DateTime.MinValue until
        /// they are assigned.
        /// </summary>
        [Setting("{135A8399-94F8-48D9-857B-09B1EEFEC58D}")]
        [Bindable(false)]
        public System.DateTime DatabaseTime { get; set; }  

        [Setting("{ABE10909-49E0-4D78-80A2-913C9BFEDC7B}")]
        [Bindable(false)]
        public string ExeName { get; set; }      

        [Setting("{61D912E0-582D-4509-82AA-EA756E279F0A}")]
        [Bindable(false)]
        public bool HideInternetSecurityTab { get; set; }    

        [Setting("{DC5E4DA8-2923-445D-BA8D-ED5C023CBB7C}")]
        [Bindable(false)]
        public int hWnd { get; set; }    

        [Setting("{793F3221-FA63-49F0-A81D-7E444C4FE254}")]
        [Bindable(false)]
        public System.DateTime LastSecurityChange { get; set; }  

        [Setting("{A10573B6-11BC-4D89-8E43-2D28C43C4904}")]
        [Bindable(false)]
        public int MinimumSecurityLength { get; set; }   

        [Setting("{EBAC78D9-C1C5-4DEA-8015-D2B05DE2979A}")]
        [Bindable(false)]
        public bool MustTypeSecurity { get; set; }   

        [Setting("{DEC100F6-AE3D-445C-83B1-F9BCA9D40B3D}")]
        [Bindable(false)]
        public string NewSecurityCode { get; set; }  

        /// <summary>
        /// This failed-login counter is an int, while FailedLoginAttempts below is a string, so
        /// code reading the two must not treat them as the same type.
        /// </summary>
        [Setting("{554D10A5-C3B3-4918-A8FE-FB32A1D6E4F8}")]
        [Bindable(false)]
        public int NumberOfFailedLogins { get; set; }    

        [Setting("{092936A3-7D10-4B11-8C70-229626A99C21}")]
        [Bindable(false)]
        public bool OnLine { get; set; } 

        [Setting("{6F39DD3A-8673-4D12-8805-883170EFAD20}")]
        [Bindable(false)]
        public int PasswordHistory { get; set; } 

        [Setting("{B3532378-4385-46B0-B244-EC53EBAAFCE3}")]
        [Bindable(false)]
        public int SecurityExpiry { get; set; }  

        [Setting("{9980596D-D561-496B-B275-987673AEA825}")]
        [Bindable(false)]
        public bool SettingsLoaded { get; set; } 

        [Setting("{A383ED5D-D24C-452C-A07B-CF2C10EEA13B}")]
        [Bindable(false)]
        public System.DateTime StartLockout { get; set; }    

        [Setting("{9EC3162B-6978-4895-93DF-B3A0BEE7D7A6}")]
        [Bindable(false)]
        public string SubmitterAccount { get; set; }

        [Setting("{F7011ACB-AECB-44F5-9A65-A1635328CE69}")]
        [Bindable(false)]
        public int Timeout { get; set; }         

        [Setting("{80834D0B-8344-4E90-8E0C-E71B019D7739}")]
        [Bindable(false)]
        public int UserId { get; set; }          

        [Setting("{BD3F07C5-B8DF-4F2C-AE68-73255BCF690C}")]
        [Bindable(false)]
        public string UsersDirectory { get; set; }   

        [Setting("{2B8AE2CC-D678-427B-B74F-D905454A4DCD}")]
        [Bindable(false)]
        public int JobType { get; set; }         

        [Setting("{A12682D8-E620-4DBA-A5DE-E43BCDCF1489}")]
        [Bindable(false)]
        public int Department { get; set; }      

        [Setting("{6B2080C0-7F5F-4977-8434-8354A84D8E9F}")]
        [Bindable(false)]
        public string FailedLoginAttempts { get; set; }   

        /// <summary>
        /// TimeOfLockOut is stored as a string, unlike the DateTime used by StartLockout, so any
        /// time arithmetic needs a parse first.
        /// </summary>
        [Setting("{DA09CB4C-2E93-4525-90DE-D82A8D72A556}")]
        [Bindable(false)]
        public string TimeOfLockOut { get; set; }    

        [Setting("{424351A6-CF9A-4FB8-A9EF-F8ABCD5CF00F}")]
        [Bindable(false)]
        public int LockOutMinutes { get; set; }  

        [Setting("{BF1A5D28-8F7D-4D6F-B182-A38363A95977}")]
        [Bindable(false)]
        public string FontType { get; set; }     

        [Setting("{8FE1251F-43CF-4A44-A689-AFCBB5B829D2}")]
        [Bindable(false)]
        public string FontSize { get; set; }     

        [Setting("{C9EEDBDC-975D-423C-BA55-50294818E29B}")]
        [Bindable(false)]
        public bool ConnectionLogin { get; set; }    

        [Setting("{4E72DE94-E81F-48DF-8FDC-F0BDB266EEA6}")]
        [Bindable(false)]
        public string PostTypeReview { get; set; }   

        [Setting("{D9D5F24B-D9D1-41B6-93E3-3183CAD61334}")]
        [Bindable(false)]
        public bool AllowedToImportJobs { get; set; }

        [Setting("{186D7E15-75BA-4CFC-9E0F-0DFD4BAC183F}")]
        [Bindable(false)]
        public bool ADEnabled { get; set; }
    }

    /// <summary>
    /// The Guid attribute and the static Guid field are built from the same constant string, so the
    /// type's Guid and the Id that instances report cannot drift apart.
    /// </summary>
    [Guid(UserScopeGuid)]
    [DisplayName("User")]
    [Description("A user in a Drabetia department.")]
    public class UserScope 
        : ConfigurationScope
    {
        /// <summary>
        /// Because this is a const, its value is compiled into referencing assemblies. Changing it
        /// requires rebuilding them, or they keep the old identifier.
        /// </summary>
        public const string UserScopeGuid = "3C1509EE-5F69-4A32-A800-88261F7735A1";

        /// <summary>
        /// The Guid is parsed once, when the type is initialized. A malformed constant would
        /// therefore fail on first use of UserScope, not at each call.
        /// </summary>
        public static readonly Guid Guid = new Guid(UserScopeGuid);

        /// <summary>
        /// Priority is also a const, so referencing assemblies inline its value of 30 in the same
        /// way.
        /// </summary>
        public const int Priority = 30;

        /// <summary>
        /// This returns the shared static Guid, so every UserScope instance reports the same
        /// identifier and any two instances compare equal by Id.
        /// </summary>
        public override Guid Id
        {
            get
            {
                return Guid;
            }
        }

        public override string GetCurrentValue()
        {
            throw new NotImplementedException();
        }
    }
}
