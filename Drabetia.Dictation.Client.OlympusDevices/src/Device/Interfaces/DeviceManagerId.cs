/*
 * Holds fixed 128-bit identifiers as static System.Guid fields, one per name, in three groups:
 * IID_-prefixed entries, a single LIBID_ entry and CLSID_-prefixed entries. Apart from an empty
 * constructor the class has no methods, so all use is by reading the fields through the type name.
 * Each value is built with a System.Guid constructor that takes one 32-bit part, two 16-bit parts
 * and eight single bytes, in that order. The field initializers run in source order during the
 * type's static initialization, which finishes before any field can be read, so callers need no
 * setup or call order.
 */
using System;

namespace Drabetia.Hardware.Olympus.Device.Interfaces
{
    
    /// <summary>
    /// Internal, so these identifiers can be read only inside this assembly even though each field
    /// is public. A value is tied to an interface or class only by the name of its field, and
    /// nothing in the class checks that a value is what a caller expects. Because Guid equality
    /// compares all sixteen bytes, changing any single argument below produces a value that no
    /// longer equals the old one.
    /// </summary>
    internal class DeviceManagerID
    {
        /// <summary>
        /// Takes no arguments and sets nothing. Every member is static, so an instance carries no
        /// state, and reading a field never needs one.
        /// </summary>
        public DeviceManagerID()
        {
        }
        /// <summary>
        /// Uses the Guid(uint, ushort, ushort, byte x8) overload. In the string form of the result
        /// the uint becomes the first eight hex digits and each ushort becomes the next group of
        /// four. The first two bytes form another group of four and the last six bytes form a group
        /// of twelve, each group zero-padded to its fixed width. This name ends in 6, but
        /// CLSID_COLDMStorageOperation further down does not, so a lookup by name must use the
        /// exact spelling.
        /// </summary>
        public static System.Guid IID_IOLDMStorageOperation6 = new System.Guid(3228540210U, ((ushort)(15652)), ((ushort)(20096)), ((byte)(153)), ((byte)(203)), ((byte)(252)), ((byte)(12)), ((byte)(126)), ((byte)(84)), ((byte)(95)), ((byte)(205)));
        /// <summary>
        /// No CLSID_ entry in this class has a similar name. The CLSID_ block instead contains
        /// CLSID_COLSPInnerDeviceNotification, whose name follows a different pattern.
        /// </summary>
        public static System.Guid IID_IOLDMButtonNotification = new System.Guid(3749386150U, ((ushort)(23763)), ((ushort)(18620)), ((byte)(142)), ((byte)(172)), ((byte)(249)), ((byte)(163)), ((byte)(217)), ((byte)(193)), ((byte)(246)), ((byte)(65)));
        /// <summary>
        /// Uses the signed Guid(int, short, short, byte x8) overload. For a value that fits both
        /// types, the signed and unsigned overloads store the same bits, so 1836488774 passed as
        /// int or as uint gives the same Guid. In this class the signed form appears only on fields
        /// whose first value fits in int and whose two 16-bit values fit in short.
        /// </summary>
        public static System.Guid IID_IOLDMHIDOperation = new System.Guid(((int)(1836488774)), ((short)(18329)), ((short)(20364)), ((byte)(143)), ((byte)(78)), ((byte)(112)), ((byte)(52)), ((byte)(252)), ((byte)(67)), ((byte)(37)), ((byte)(48)));
        /// <summary>
        /// The unsigned overload lets a 16-bit part above 32767, such as 51322 here, be written
        /// directly. A constant cast of 51322 to short would not compile outside an unchecked
        /// context.
        /// </summary>
        public static System.Guid IID_IOLDMOlympusDeviceInfo = new System.Guid(282612671U, ((ushort)(51322)), ((ushort)(17927)), ((byte)(162)), ((byte)(225)), ((byte)(190)), ((byte)(69)), ((byte)(24)), ((byte)(138)), ((byte)(37)), ((byte)(65)));
        /// <summary>
        /// 2263411459 is larger than int.MaxValue (2147483647), so this value can only be passed
        /// through the uint parameter. Every first value in this class above that limit is likewise
        /// passed as uint.
        /// </summary>
        public static System.Guid IID_IOLDMDVRConfiguration = new System.Guid(2263411459U, ((ushort)(27230)), ((ushort)(17670)), ((byte)(180)), ((byte)(22)), ((byte)(170)), ((byte)(117)), ((byte)(144)), ((byte)(126)), ((byte)(107)), ((byte)(251)));
        /// <summary>
        /// The last byte, 5, appears as "05" in the string form because every byte is printed as
        /// exactly two hex digits.
        /// </summary>
        public static System.Guid IID_IOLDMDirectrecConfiguration = new System.Guid(2257949198U, ((ushort)(24664)), ((ushort)(18696)), ((byte)(147)), ((byte)(175)), ((byte)(215)), ((byte)(55)), ((byte)(167)), ((byte)(192)), ((byte)(90)), ((byte)(5)));
        /// <summary>
        /// The 2 suffix marks a separate entry with its own value. It does not replace
        /// IID_IOLDMDirectrecConfiguration above, and both can be read side by side. The CLSID_
        /// block has only one Directrec entry.
        /// </summary>
        public static System.Guid IID_IOLDMDirectrecConfiguration2 = new System.Guid(3968838106U, ((ushort)(63734)), ((ushort)(18131)), ((byte)(134)), ((byte)(182)), ((byte)(57)), ((byte)(104)), ((byte)(232)), ((byte)(18)), ((byte)(129)), ((byte)(59)));
        public static System.Guid IID_IOLDMDevice = new System.Guid(3528559416U, ((ushort)(20666)), ((ushort)(18197)), ((byte)(179)), ((byte)(132)), ((byte)(158)), ((byte)(239)), ((byte)(166)), ((byte)(45)), ((byte)(180)), ((byte)(237)));
        /// <summary>
        /// Signed and unsigned styles are mixed within this group. The style does not change the
        /// stored value or how it compares, because equality looks only at the sixteen bytes.
        /// </summary>
        public static System.Guid IID_IOLDMEnumDevice = new System.Guid(((int)(1328796702)), ((short)(8727)), ((short)(18917)), ((byte)(182)), ((byte)(12)), ((byte)(183)), ((byte)(174)), ((byte)(21)), ((byte)(206)), ((byte)(21)), ((byte)(18)));
        /// <summary>
        /// Like IID_IOLDMButtonNotification, this has no CLSID_COLDM-named counterpart in this
        /// class.
        /// </summary>
        public static System.Guid IID_IOLDMDeviceNotification = new System.Guid(((int)(1463189597)), ((short)(17342)), ((short)(18314)), ((byte)(174)), ((byte)(54)), ((byte)(210)), ((byte)(134)), ((byte)(114)), ((byte)(82)), ((byte)(233)), ((byte)(197)));
        public static System.Guid IID_IOLDMAdvancedGeneralSetting = new System.Guid(3102390500U, ((ushort)(52728)), ((ushort)(19023)), ((byte)(184)), ((byte)(17)), ((byte)(122)), ((byte)(85)), ((byte)(234)), ((byte)(124)), ((byte)(236)), ((byte)(106)));
        /// <summary>
        /// 1241984415 has no cast. As an int literal, with short second and third arguments, it
        /// binds to the signed overload exactly as the explicitly cast fields do.
        /// </summary>
        public static System.Guid IID_IOLDMAdvancedDisplaySetting = new System.Guid(1241984415, ((short)(29707)), ((short)(19657)), ((byte)(188)), ((byte)(183)), ((byte)(91)), ((byte)(82)), ((byte)(228)), ((byte)(101)), ((byte)(113)), ((byte)(14)));
        /// <summary>
        /// The name uses IOLDevice rather than IOLDM. CLSID_COLDeviceManager below keeps the same
        /// shortened spelling, so code that pairs the two by name must match those letters exactly.
        /// </summary>
        public static System.Guid IID_IOLDeviceManager = new System.Guid(((int)(1325004440)), ((short)(6240)), ((short)(18722)), ((byte)(188)), ((byte)(5)), ((byte)(76)), ((byte)(124)), ((byte)(66)), ((byte)(79)), ((byte)(35)), ((byte)(25)));
        public static System.Guid IID_IOLDMAlarmPlaybackInfo = new System.Guid(2370291578U, ((ushort)(51477)), ((ushort)(17426)), ((byte)(135)), ((byte)(84)), ((byte)(32)), ((byte)(169)), ((byte)(153)), ((byte)(71)), ((byte)(104)), ((byte)(217)));
        public static System.Guid IID_IOLDMAudioControl = new System.Guid(((int)(1027768075)), ((short)(10611)), ((short)(20334)), ((byte)(147)), ((byte)(40)), ((byte)(134)), ((byte)(200)), ((byte)(235)), ((byte)(252)), ((byte)(15)), ((byte)(251)));
        /// <summary>
        /// As with the Directrec pair, the 2 suffix gives a separate entry with its own value.
        /// CLSID_COLDMAudioControl is the only AudioControl entry in the CLSID_ block.
        /// </summary>
        public static System.Guid IID_IOLDMAudioControl2 = new System.Guid(((int)(1655367652)), ((short)(703)), ((short)(18173)), ((byte)(145)), ((byte)(97)), ((byte)(236)), ((byte)(155)), ((byte)(48)), ((byte)(23)), ((byte)(221)), ((byte)(116)));
        public static System.Guid IID_IOLDMAuthorIDTable = new System.Guid(4138811867U, ((ushort)(33655)), ((ushort)(17577)), ((byte)(181)), ((byte)(191)), ((byte)(253)), ((byte)(191)), ((byte)(76)), ((byte)(14)), ((byte)(182)), ((byte)(83)));
        public static System.Guid IID_IOLDMAuthorProfileList = new System.Guid(((int)(719758995)), ((short)(1371)), ((short)(19879)), ((byte)(174)), ((byte)(13)), ((byte)(56)), ((byte)(18)), ((byte)(15)), ((byte)(53)), ((byte)(16)), ((byte)(164)));
        public static System.Guid IID_IOLDMBasicDisplaySetting = new System.Guid(1886590199U, ((ushort)(45905)), ((ushort)(17028)), ((byte)(160)), ((byte)(223)), ((byte)(33)), ((byte)(159)), ((byte)(49)), ((byte)(67)), ((byte)(163)), ((byte)(99)));
        public static System.Guid IID_IOLDMBasicGeneralSetting = new System.Guid(3168351454U, ((ushort)(26771)), ((ushort)(18469)), ((byte)(151)), ((byte)(126)), ((byte)(97)), ((byte)(53)), ((byte)(248)), ((byte)(13)), ((byte)(214)), ((byte)(117)));
        public static System.Guid IID_IOLDMBasicPlaybackSetting = new System.Guid(((int)(958580867)), ((short)(5567)), ((short)(16534)), ((byte)(184)), ((byte)(252)), ((byte)(124)), ((byte)(34)), ((byte)(100)), ((byte)(19)), ((byte)(62)), ((byte)(224)));
        /// <summary>
        /// 59639 exceeds 32767, so the unsigned overload is needed. The first part, 1278514425,
        /// would fit in int, so here the choice depends on the 16-bit part alone.
        /// </summary>
        public static System.Guid IID_IOLDMBasicRecordingSetting = new System.Guid(1278514425U, ((ushort)(59639)), ((ushort)(20468)), ((byte)(155)), ((byte)(202)), ((byte)(254)), ((byte)(111)), ((byte)(241)), ((byte)(54)), ((byte)(110)), ((byte)(15)));
        public static System.Guid IID_IOLDMCommentTableInfo = new System.Guid(((int)(655690376)), ((short)(2915)), ((short)(17567)), ((byte)(160)), ((byte)(153)), ((byte)(182)), ((byte)(58)), ((byte)(175)), ((byte)(218)), ((byte)(83)), ((byte)(140)));
        public static System.Guid IID_IOLDMDictationSetting = new System.Guid(583883030U, ((ushort)(57175)), ((ushort)(17010)), ((byte)(166)), ((byte)(39)), ((byte)(156)), ((byte)(189)), ((byte)(242)), ((byte)(8)), ((byte)(202)), ((byte)(62)));
        public static System.Guid IID_IOLDMDisplaySupportInfo = new System.Guid(833998078U, ((ushort)(36830)), ((ushort)(17073)), ((byte)(131)), ((byte)(88)), ((byte)(80)), ((byte)(44)), ((byte)(69)), ((byte)(85)), ((byte)(151)), ((byte)(102)));
        public static System.Guid IID_IOLDMFolderPropertyList = new System.Guid(1718630844U, ((ushort)(49429)), ((ushort)(19976)), ((byte)(138)), ((byte)(107)), ((byte)(130)), ((byte)(70)), ((byte)(217)), ((byte)(231)), ((byte)(236)), ((byte)(208)));
        public static System.Guid IID_IOLDMFolderTableInfo = new System.Guid(1396805460U, ((ushort)(62242)), ((ushort)(18686)), ((byte)(161)), ((byte)(26)), ((byte)(18)), ((byte)(238)), ((byte)(183)), ((byte)(142)), ((byte)(212)), ((byte)(130)));
        public static System.Guid IID_IOLDMFootPedalSetting = new System.Guid(((int)(1834156451)), ((short)(19214)), ((short)(19883)), ((byte)(142)), ((byte)(49)), ((byte)(75)), ((byte)(32)), ((byte)(140)), ((byte)(164)), ((byte)(94)), ((byte)(12)));
        public static System.Guid IID_IOLDMFunctionButtonSetting = new System.Guid(1680964753U, ((ushort)(40763)), ((ushort)(19125)), ((byte)(141)), ((byte)(134)), ((byte)(81)), ((byte)(61)), ((byte)(43)), ((byte)(166)), ((byte)(157)), ((byte)(83)));
        public static System.Guid IID_IOLDMGeneralMenuInfo = new System.Guid(1368103481U, ((ushort)(37526)), ((ushort)(18457)), ((byte)(130)), ((byte)(202)), ((byte)(228)), ((byte)(195)), ((byte)(72)), ((byte)(12)), ((byte)(50)), ((byte)(190)));
        public static System.Guid IID_IOLDMJobDatabaseInfo = new System.Guid(3866012455U, ((ushort)(32316)), ((ushort)(19709)), ((byte)(184)), ((byte)(206)), ((byte)(10)), ((byte)(250)), ((byte)(241)), ((byte)(182)), ((byte)(199)), ((byte)(247)));
        public static System.Guid IID_IOLDMMusicDispPlayInfo = new System.Guid(((int)(1536495768)), ((short)(19948)), ((short)(18911)), ((byte)(155)), ((byte)(29)), ((byte)(198)), ((byte)(208)), ((byte)(36)), ((byte)(234)), ((byte)(182)), ((byte)(234)));
        public static System.Guid IID_IOLDMMusicPlaybackInfo = new System.Guid(2438035474U, ((ushort)(41761)), ((ushort)(17887)), ((byte)(162)), ((byte)(11)), ((byte)(177)), ((byte)(5)), ((byte)(205)), ((byte)(63)), ((byte)(234)), ((byte)(213)));
        public static System.Guid IID_IOLDMRecorderCoreInfo = new System.Guid(4038382289U, ((ushort)(15147)), ((ushort)(19127)), ((byte)(146)), ((byte)(104)), ((byte)(218)), ((byte)(237)), ((byte)(238)), ((byte)(82)), ((byte)(249)), ((byte)(206)));
        public static System.Guid IID_IOLDMPlaybackSupportInfo = new System.Guid(814296261U, ((ushort)(49755)), ((ushort)(17584)), ((byte)(187)), ((byte)(8)), ((byte)(154)), ((byte)(123)), ((byte)(157)), ((byte)(223)), ((byte)(114)), ((byte)(68)));
        public static System.Guid IID_IOLDMRecordSupportInfo = new System.Guid(3706797838U, ((ushort)(53143)), ((ushort)(16686)), ((byte)(147)), ((byte)(252)), ((byte)(238)), ((byte)(27)), ((byte)(218)), ((byte)(31)), ((byte)(218)), ((byte)(189)));
        public static System.Guid IID_IOLDMRecordIconData = new System.Guid(3428907224U, ((ushort)(54437)), ((ushort)(18417)), ((byte)(186)), ((byte)(104)), ((byte)(199)), ((byte)(15)), ((byte)(26)), ((byte)(64)), ((byte)(170)), ((byte)(140)));
        public static System.Guid IID_IOLDMVoicePlaybackInfo = new System.Guid(2174635119U, ((ushort)(46021)), ((ushort)(16754)), ((byte)(159)), ((byte)(250)), ((byte)(96)), ((byte)(233)), ((byte)(125)), ((byte)(250)), ((byte)(77)), ((byte)(119)));
        public static System.Guid IID_IOLDMVoiceRecordInfo = new System.Guid(2541748243U, ((ushort)(33657)), ((ushort)(16754)), ((byte)(152)), ((byte)(59)), ((byte)(13)), ((byte)(3)), ((byte)(224)), ((byte)(245)), ((byte)(111)), ((byte)(31)));
        public static System.Guid IID_IOLDMVoiceDispInfo = new System.Guid(((int)(976387782)), ((short)(1451)), ((short)(17514)), ((byte)(157)), ((byte)(39)), ((byte)(17)), ((byte)(78)), ((byte)(64)), ((byte)(213)), ((byte)(203)), ((byte)(227)));
        public static System.Guid IID_IOLDMRecordVoiceGuidance = new System.Guid(((int)(662847484)), ((short)(18299)), ((short)(17573)), ((byte)(147)), ((byte)(253)), ((byte)(106)), ((byte)(30)), ((byte)(149)), ((byte)(67)), ((byte)(43)), ((byte)(228)));
        public static System.Guid IID_IOLDMVoiceGuidanceInfo = new System.Guid(328251028U, ((ushort)(37123)), ((ushort)(18995)), ((byte)(177)), ((byte)(217)), ((byte)(73)), ((byte)(37)), ((byte)(168)), ((byte)(90)), ((byte)(142)), ((byte)(85)));
        public static System.Guid IID_IOLDMTimerRecordingInfo = new System.Guid(((int)(1250926447)), ((short)(18817)), ((short)(17985)), ((byte)(173)), ((byte)(228)), ((byte)(154)), ((byte)(254)), ((byte)(149)), ((byte)(44)), ((byte)(156)), ((byte)(220)));
        public static System.Guid IID_IOLDMWorktypeIDTable = new System.Guid(2264892045U, ((ushort)(47748)), ((ushort)(18688)), ((byte)(135)), ((byte)(49)), ((byte)(226)), ((byte)(138)), ((byte)(177)), ((byte)(166)), ((byte)(13)), ((byte)(109)));
        public static System.Guid IID_IOLDMOptionItemIDTable = new System.Guid(((int)(2094366462)), ((short)(18835)), ((short)(18225)), ((byte)(166)), ((byte)(183)), ((byte)(68)), ((byte)(117)), ((byte)(225)), ((byte)(238)), ((byte)(53)), ((byte)(8)));
        public static System.Guid IID_IOLDMSecuritySetting = new System.Guid(2798308272U, ((ushort)(45335)), ((ushort)(17198)), ((byte)(140)), ((byte)(97)), ((byte)(92)), ((byte)(206)), ((byte)(211)), ((byte)(54)), ((byte)(108)), ((byte)(49)));
        /// <summary>
        /// Last field of the IID_ block. The next field uses the LIBID_ prefix.
        /// </summary>
        public static System.Guid IID_IOLDMWorktypeList = new System.Guid(4207494195U, ((ushort)(23194)), ((ushort)(17606)), ((byte)(169)), ((byte)(241)), ((byte)(238)), ((byte)(228)), ((byte)(116)), ((byte)(102)), ((byte)(249)), ((byte)(195)));
        /// <summary>
        /// The only LIBID_ entry in the class. Like every other field it is a public static Guid
        /// read through the type name, and no CLSID_ name corresponds to it.
        /// </summary>
        public static System.Guid LIBID_OlympusDeviceManager = new System.Guid(((int)(943881934)), ((short)(30362)), ((short)(16817)), ((byte)(158)), ((byte)(77)), ((byte)(49)), ((byte)(27)), ((byte)(72)), ((byte)(220)), ((byte)(24)), ((byte)(84)));
        
        /// <summary>
        /// Start of the CLSID_ block. Names here put C after the prefix where the IID_ names put I,
        /// and none ends in a numeric suffix. This block has fewer entries than the IID_ block, so
        /// some IID_ names have no CLSID_ counterpart.
        /// </summary>
        public static System.Guid CLSID_COLDMStorageOperation = new System.Guid(2534711797U, ((ushort)(30050)), ((ushort)(20219)), ((byte)(179)), ((byte)(8)), ((byte)(97)), ((byte)(241)), ((byte)(116)), ((byte)(61)), ((byte)(140)), ((byte)(203)));
        /// <summary>
        /// The CLSID_ entries mix overloads just as the IID_ entries do. Here 44137 is above 32767,
        /// which selects the unsigned form.
        /// </summary>
        public static System.Guid CLSID_COLDMHIDOperation = new System.Guid(1672099094U, ((ushort)(44137)), ((ushort)(19188)), ((byte)(128)), ((byte)(115)), ((byte)(217)), ((byte)(171)), ((byte)(140)), ((byte)(249)), ((byte)(110)), ((byte)(132)));
        public static System.Guid CLSID_COLDMOlympusDeviceInfo = new System.Guid(2387045239U, ((ushort)(29133)), ((ushort)(16704)), ((byte)(130)), ((byte)(48)), ((byte)(213)), ((byte)(253)), ((byte)(33)), ((byte)(250)), ((byte)(146)), ((byte)(249)));
        public static System.Guid CLSID_COLDMDVRConfiguration = new System.Guid(3046247172U, ((ushort)(51462)), ((ushort)(17902)), ((byte)(169)), ((byte)(146)), ((byte)(46)), ((byte)(226)), ((byte)(5)), ((byte)(22)), ((byte)(205)), ((byte)(109)));
        public static System.Guid CLSID_COLDMDirectrecConfiguration = new System.Guid(2612534498U, ((ushort)(16842)), ((ushort)(19863)), ((byte)(144)), ((byte)(31)), ((byte)(112)), ((byte)(190)), ((byte)(52)), ((byte)(241)), ((byte)(97)), ((byte)(8)));
        public static System.Guid CLSID_COLDMDevice = new System.Guid(2098192287U, ((ushort)(41104)), ((ushort)(16711)), ((byte)(155)), ((byte)(238)), ((byte)(231)), ((byte)(180)), ((byte)(144)), ((byte)(93)), ((byte)(226)), ((byte)(155)));
        public static System.Guid CLSID_COLDMEnumDevice = new System.Guid(2387604659U, ((ushort)(18816)), ((ushort)(19566)), ((byte)(175)), ((byte)(50)), ((byte)(148)), ((byte)(102)), ((byte)(139)), ((byte)(165)), ((byte)(120)), ((byte)(47)));
        /// <summary>
        /// Spelled COLDeviceManager to match IID_IOLDeviceManager above, not the COLDM pattern used
        /// by its neighbours.
        /// </summary>
        public static System.Guid CLSID_COLDeviceManager = new System.Guid(3143263833U, ((ushort)(2788)), ((ushort)(19748)), ((byte)(158)), ((byte)(132)), ((byte)(155)), ((byte)(1)), ((byte)(170)), ((byte)(48)), ((byte)(24)), ((byte)(99)));
        public static System.Guid CLSID_COLDMAdvancedGeneralSetting = new System.Guid(((int)(1695532587)), ((short)(23339)), ((short)(18598)), ((byte)(191)), ((byte)(25)), ((byte)(207)), ((byte)(103)), ((byte)(10)), ((byte)(172)), ((byte)(142)), ((byte)(78)));
        public static System.Guid CLSID_COLDMAlarmPlaybackInfo = new System.Guid(3250600772U, ((ushort)(11416)), ((ushort)(17309)), ((byte)(168)), ((byte)(144)), ((byte)(128)), ((byte)(19)), ((byte)(204)), ((byte)(34)), ((byte)(200)), ((byte)(140)));
        public static System.Guid CLSID_COLDMAudioControl = new System.Guid(3058809497U, ((ushort)(23955)), ((ushort)(16571)), ((byte)(176)), ((byte)(235)), ((byte)(208)), ((byte)(237)), ((byte)(136)), ((byte)(79)), ((byte)(75)), ((byte)(23)));
        public static System.Guid CLSID_COLDMAuthorIDTable = new System.Guid(4190116164U, ((ushort)(36136)), ((ushort)(17332)), ((byte)(169)), ((byte)(4)), ((byte)(178)), ((byte)(229)), ((byte)(59)), ((byte)(235)), ((byte)(56)), ((byte)(221)));
        public static System.Guid CLSID_COLDMAuthorProfileList = new System.Guid(((int)(1519125715)), ((short)(32131)), ((short)(17853)), ((byte)(146)), ((byte)(92)), ((byte)(87)), ((byte)(219)), ((byte)(57)), ((byte)(255)), ((byte)(241)), ((byte)(142)));
        public static System.Guid CLSID_COLDMBasicDisplaySetting = new System.Guid(2733891291U, ((ushort)(11485)), ((ushort)(18201)), ((byte)(155)), ((byte)(238)), ((byte)(131)), ((byte)(229)), ((byte)(245)), ((byte)(251)), ((byte)(150)), ((byte)(70)));
        public static System.Guid CLSID_COLDMBasicGeneralSetting = new System.Guid(590850801U, ((ushort)(57059)), ((ushort)(20022)), ((byte)(168)), ((byte)(243)), ((byte)(127)), ((byte)(57)), ((byte)(116)), ((byte)(14)), ((byte)(186)), ((byte)(17)));
        public static System.Guid CLSID_COLDMBasicPlaybackSetting = new System.Guid(3298080120U, ((ushort)(23577)), ((ushort)(18306)), ((byte)(140)), ((byte)(94)), ((byte)(215)), ((byte)(157)), ((byte)(75)), ((byte)(255)), ((byte)(101)), ((byte)(18)));
        public static System.Guid CLSID_COLDMBasicRecordingSetting = new System.Guid(3765795653U, ((ushort)(52961)), ((ushort)(19837)), ((byte)(146)), ((byte)(226)), ((byte)(64)), ((byte)(99)), ((byte)(174)), ((byte)(242)), ((byte)(83)), ((byte)(194)));
        public static System.Guid CLSID_COLDMCommentTableInfo = new System.Guid(((int)(1646861648)), ((short)(23421)), ((short)(19354)), ((byte)(191)), ((byte)(223)), ((byte)(142)), ((byte)(116)), ((byte)(211)), ((byte)(83)), ((byte)(12)), ((byte)(77)));
        public static System.Guid CLSID_COLDMDictationSetting = new System.Guid(4214724580U, ((ushort)(60086)), ((ushort)(17757)), ((byte)(163)), ((byte)(247)), ((byte)(13)), ((byte)(70)), ((byte)(116)), ((byte)(43)), ((byte)(235)), ((byte)(168)));
        public static System.Guid CLSID_COLDMDisplaySupportInfo = new System.Guid(3963484968U, ((ushort)(15378)), ((ushort)(17826)), ((byte)(169)), ((byte)(135)), ((byte)(7)), ((byte)(185)), ((byte)(97)), ((byte)(245)), ((byte)(180)), ((byte)(242)));
        /// <summary>
        /// The only CLSID_ name that uses COLSP. Its last byte is 0, which still occupies its place
        /// in the sixteen-byte value and prints as "00".
        /// </summary>
        public static System.Guid CLSID_COLSPInnerDeviceNotification = new System.Guid(3369882658U, ((ushort)(22236)), ((ushort)(18809)), ((byte)(132)), ((byte)(18)), ((byte)(147)), ((byte)(32)), ((byte)(233)), ((byte)(91)), ((byte)(245)), ((byte)(0)));
        public static System.Guid CLSID_COLDMFolderPropertyList = new System.Guid(((int)(1517113629)), ((short)(21399)), ((short)(18080)), ((byte)(149)), ((byte)(243)), ((byte)(155)), ((byte)(9)), ((byte)(220)), ((byte)(193)), ((byte)(10)), ((byte)(4)));
        public static System.Guid CLSID_COLDMFolderTableInfo = new System.Guid(2647648420U, ((ushort)(57583)), ((ushort)(20201)), ((byte)(190)), ((byte)(26)), ((byte)(173)), ((byte)(96)), ((byte)(44)), ((byte)(87)), ((byte)(173)), ((byte)(172)));
        public static System.Guid CLSID_COLDMFootPedalSetting = new System.Guid(((int)(2124895232)), ((short)(13553)), ((short)(18042)), ((byte)(160)), ((byte)(134)), ((byte)(245)), ((byte)(82)), ((byte)(136)), ((byte)(113)), ((byte)(107)), ((byte)(225)));
        public static System.Guid CLSID_COLDMFunctionButtonSetting = new System.Guid(3327013559U, ((ushort)(46697)), ((ushort)(19860)), ((byte)(138)), ((byte)(37)), ((byte)(197)), ((byte)(64)), ((byte)(217)), ((byte)(107)), ((byte)(253)), ((byte)(22)));
        public static System.Guid CLSID_COLDMGeneralMenuInfo = new System.Guid(((int)(2072138988)), ((short)(3801)), ((short)(18811)), ((byte)(147)), ((byte)(20)), ((byte)(138)), ((byte)(173)), ((byte)(174)), ((byte)(48)), ((byte)(56)), ((byte)(238)));
        public static System.Guid CLSID_COLDMJobDatabaseInfo = new System.Guid(2346842295U, ((ushort)(25552)), ((ushort)(19241)), ((byte)(146)), ((byte)(116)), ((byte)(157)), ((byte)(207)), ((byte)(255)), ((byte)(144)), ((byte)(86)), ((byte)(93)));
        public static System.Guid CLSID_COLDMMusicDispPlayInfo = new System.Guid(2861887623U, ((ushort)(13929)), ((ushort)(17816)), ((byte)(142)), ((byte)(254)), ((byte)(187)), ((byte)(225)), ((byte)(23)), ((byte)(231)), ((byte)(183)), ((byte)(138)));
        public static System.Guid CLSID_COLDMMusicPlaybackInfo = new System.Guid(((int)(1495886527)), ((short)(31097)), ((short)(18916)), ((byte)(182)), ((byte)(158)), ((byte)(119)), ((byte)(44)), ((byte)(161)), ((byte)(181)), ((byte)(95)), ((byte)(67)));
        public static System.Guid CLSID_COLDMRecorderCoreInfo = new System.Guid(510210215U, ((ushort)(59250)), ((ushort)(20241)), ((byte)(139)), ((byte)(95)), ((byte)(56)), ((byte)(153)), ((byte)(250)), ((byte)(27)), ((byte)(209)), ((byte)(160)));
        public static System.Guid CLSID_COLDMPlaybackSupportInfo = new System.Guid(3782398838U, ((ushort)(48743)), ((ushort)(19468)), ((byte)(135)), ((byte)(239)), ((byte)(38)), ((byte)(220)), ((byte)(186)), ((byte)(3)), ((byte)(176)), ((byte)(153)));
        public static System.Guid CLSID_COLDMRecordSupportInfo = new System.Guid(1349929959U, ((ushort)(53869)), ((ushort)(17852)), ((byte)(163)), ((byte)(9)), ((byte)(209)), ((byte)(27)), ((byte)(154)), ((byte)(65)), ((byte)(131)), ((byte)(156)));
        public static System.Guid CLSID_COLDMRecordIconData = new System.Guid(632968699U, ((ushort)(47616)), ((ushort)(18972)), ((byte)(166)), ((byte)(144)), ((byte)(86)), ((byte)(77)), ((byte)(9)), ((byte)(18)), ((byte)(192)), ((byte)(168)));
        public static System.Guid CLSID_COLDMVoicePlaybackInfo = new System.Guid(2932139375U, ((ushort)(23808)), ((ushort)(18798)), ((byte)(171)), ((byte)(121)), ((byte)(152)), ((byte)(75)), ((byte)(43)), ((byte)(172)), ((byte)(29)), ((byte)(187)));
        /// <summary>
        /// 148902095 is below 268435456, so its hex form has fewer than eight digits and is padded
        /// with a leading zero in the string form.
        /// </summary>
        public static System.Guid CLSID_COLDMVoiceRecordInfo = new System.Guid(148902095U, ((ushort)(60490)), ((ushort)(20113)), ((byte)(176)), ((byte)(110)), ((byte)(156)), ((byte)(147)), ((byte)(49)), ((byte)(55)), ((byte)(43)), ((byte)(173)));
        public static System.Guid CLSID_COLDMVoiceDispInfo = new System.Guid(3413940802U, ((ushort)(3087)), ((ushort)(17426)), ((byte)(172)), ((byte)(30)), ((byte)(229)), ((byte)(114)), ((byte)(168)), ((byte)(196)), ((byte)(247)), ((byte)(12)));
        public static System.Guid CLSID_COLDMRecordVoiceGuidance = new System.Guid(((int)(137086975)), ((short)(25200)), ((short)(18811)), ((byte)(151)), ((byte)(237)), ((byte)(240)), ((byte)(74)), ((byte)(224)), ((byte)(87)), ((byte)(5)), ((byte)(229)));
        public static System.Guid CLSID_COLDMVoiceGuidanceInfo = new System.Guid(3138469738U, ((ushort)(5643)), ((ushort)(19391)), ((byte)(170)), ((byte)(141)), ((byte)(241)), ((byte)(162)), ((byte)(216)), ((byte)(73)), ((byte)(159)), ((byte)(14)));
        /// <summary>
        /// ((short)(5)) shows as "0005" in the string form, because each 16-bit part is zero-padded
        /// to four hex digits.
        /// </summary>
        public static System.Guid CLSID_COLDMTimerRecordingInfo = new System.Guid(((int)(1892017149)), ((short)(5)), ((short)(20243)), ((byte)(151)), ((byte)(102)), ((byte)(93)), ((byte)(7)), ((byte)(177)), ((byte)(38)), ((byte)(144)), ((byte)(87)));
        public static System.Guid CLSID_COLDMWorktypeIDTable = new System.Guid(3390035782U, ((ushort)(58250)), ((ushort)(17117)), ((byte)(143)), ((byte)(191)), ((byte)(69)), ((byte)(8)), ((byte)(245)), ((byte)(95)), ((byte)(103)), ((byte)(255)));
        public static System.Guid CLSID_COLDMOptionItemIDTable = new System.Guid(((int)(1676889734)), ((short)(3971)), ((short)(16861)), ((byte)(135)), ((byte)(46)), ((byte)(125)), ((byte)(190)), ((byte)(87)), ((byte)(26)), ((byte)(141)), ((byte)(160)));
        public static System.Guid CLSID_COLDMSecuritySetting = new System.Guid(746482074U, ((ushort)(43109)), ((ushort)(17783)), ((byte)(133)), ((byte)(247)), ((byte)(44)), ((byte)(110)), ((byte)(190)), ((byte)(135)), ((byte)(72)), ((byte)(38)));
        /// <summary>
        /// Last CLSID_ entry. Static initialization finishes before any field is read, so code that
        /// reads this field sees every entry above already set.
        /// </summary>
        public static System.Guid CLSID_COLDMWorktypeList = new System.Guid(3339762904U, ((ushort)(19317)), ((ushort)(19838)), ((byte)(142)), ((byte)(229)), ((byte)(136)), ((byte)(71)), ((byte)(123)), ((byte)(38)), ((byte)(20)), ((byte)(84)));
    }
}
