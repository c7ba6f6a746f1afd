/*
 * Holds a dictation author's per-user settings, kept in the Windows registry and refreshed from
 * the server's login recordset when the client logs on online. Logon runs a logon controller.
 * LoadSettings then does its work in a fixed order: it resolves the working directories, reads the
 * connection details, and optionally authenticates online. That online step can offer a software
 * update, and SaveReceivedDataToRegistry copies the server fields into the registry. Finally it
 * checks the stored encrypted security code and reads every preference back into the fields.
 * NTAuthenticate logs on with no user id and falls back to the last stored author id. Most
 * property setters write their value back to the user's registry subkey only when the value
 * changes.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using UpgradeHelpers.VB6.Utils;
using DrabeTia.ApplicationBlocks.Cryptography;
using System.Security.Cryptography;
using Drabetia.Dictation.Client.Core.Services.Security;

namespace Drabetia.Dictation.Client.Client2
{
	public class clswsiAuthorSettings : UserSettingsBase
	{
		#region Constants
		/// <summary>
		/// Joined with a fixed suffix to form the RijndaelEnhanced passphrase. That passphrase
		/// encrypts the DMPE password in SaveReceivedDataToRegistry and decrypts it in
		/// LoadSettings, so both sides must build it the same way or stored passwords stop
		/// decrypting.
		/// </summary>
		private const string BaseKey = "<encryption-base-key>";

		/// <summary>
		/// Server result codes, compared with m_lngLastWsInetError after Authenticate and with the
		/// return value of CheckVersion in LoadSettings.
		/// </summary>
		private const int WS_ERR_OK = 0;
		/// <summary>
		/// Codes 104 and 300 both produce the invalid user name/password message; 302 produces the
		/// locked-account message.
		/// </summary>
		private const int WSI_ERR_INVALID_SEC = 104;
		private const int ws__ERR_INVALID_USERNAME = 300;
		private const int ws__ERR_ACCT_LOCKED = 302;
		/// <summary>
		/// Returned by Authenticate; a local administrator is offered an installer run before any
		/// other error handling.
		/// </summary>
		private const int WS_ERR_CLIENT_SOFTWARE_UPDATE = 2005;
		/// <summary>
		/// Returned by CheckVersion; it is only checked for local administrators.
		/// </summary>
		private const int WS_ERR_CLIENT_VERSION_UPDATE = 2007;
		/// <summary>
		/// Client type sent with the product version to CheckVersion.
		/// </summary>
		private const int CLIENT_TYPE_AUTHOR = 102;
		#endregion

		#region Private Variables
		/// <summary>
		/// LoadSettings reads the playbar and bar sizes through Conversion.Val and GetSafeInteger,
		/// so a missing or non-numeric registry value becomes 0.
		/// </summary>
		private int m_lngPlaybarWidth;
		private int m_lngPlaybarHeight;
		private int m_lngOutlookbarWidth;
		private int m_lngPlaybarSize;
		private int m_lngMicrophone;
		private bool m_blnWindowAlwaysOnTop;

		private bool m_blnAskForDepartment;
		private bool m_blnAskForJobtype;
		/// <summary>
		/// Counter handed out by the NextJobNumber getter; LoadSettings turns a stored 0 into 1,
		/// and the getter wraps it back to 1 after 99999999.
		/// </summary>
		private int m_lngNextJobNumber;
		private bool m_blnUseLocalSREngine; //When using the local SR engine no speech will be sent to the server and hence no transcription file will be generated.
		private int m_lngForegroundRecognition; //set this to one when an author is using dragon, it will activate the application before trying to use SR
		private bool m_blnServerRecognition;
		private bool m_blnSelfCorrection;
		private bool m_blnNotAllowedToSkipUserField;
		private bool m_blnAllowLessDataInUserField;
		private bool m_blnAllowedToChangeJobRouting;
		private bool m_blnAllowedAdvancedJobRouting;
		private bool m_blnJobRecordsAutoRefresh;
		private int m_lngJobRecordsRefreshInterval;
		private int m_lngJobRecordsDownloadDays;
		private bool m_blnAutostartNewJob;
		private bool m_blnReuseKeyfield;
		private bool m_blnReadingPaneDisplayed;
		private bool m_blnShowErrorIfUserFieldSkipped;
		/// <summary>
		/// Working copy of the user id used for paths, registry writes and server calls.
		/// SaveReceivedDataToRegistry fills it from A_ID when a login starts with id 0.
		/// </summary>
		private int m_lngUserId;
		private int m_lngJobType;
		private int m_lngDepartment;
		private bool m_blnPreTypeReview;
		private bool m_blnPostTypeReview;
		private bool m_blnAllowedToChangeJobType;
		private bool m_blnAllowedToChangeDepartment;
		private bool m_blnAllowedToDictate;
		private bool m_blnAllowedToReview;
		private bool m_blnAllowedToChangePriority;
		private bool m_blnAllowedToChangeJobWhileReviewing;
		private bool m_blnAllowedToChangePreTypeReviewFlag;
		private bool m_blnAllowedToChangePostTypeReviewFlag;
		private bool m_blnAllowedToDoJobStatusEnquiry;
		private bool m_blnAllowedToChangeJobStatus;
		private int m_lnghWnd; //So that the program can be stopped from within a VB.Net add-in.
		/// <summary>
		/// Password policy taken from the login recordset; these three values live only in memory
		/// and are not written to the registry.
		/// </summary>
		private bool m_blnMustTypeSecurity;
		private bool m_blnComplexSecurity;
		private int m_lngMinimumSecurityLength;

		/// <summary>
		/// Invoked by OnLoginRecordsetLoaded with the login recordset after each non-Error
		/// Authenticate in LoadSettings and NTAuthenticate. It runs before the fields are saved to
		/// the registry.
		/// </summary>
		public EventHandler<RecordsetLoadedEventArgs> LoginRecordsetLoaded;

		/// <summary>
		/// Last version strings found. LoadSettings fills them from the General key, and the
		/// version properties refresh them on every read.
		/// </summary>
		private string m_strSpeechMagicVersion = string.Empty;
		private string m_strDragonVersion = string.Empty;
		private string m_strSREngine = string.Empty;
		private string m_strSRUserId = string.Empty;
		private string m_strSRContext = string.Empty;
		private string m_strTypistId = string.Empty;
		private string m_strExeName = string.Empty;
		private string m_strFontType = string.Empty;
		private string m_strFontSize = string.Empty;
		private string m_strSpeechKitPartnerName = string.Empty;
		private string m_strSpeechKitPartnerCode = string.Empty;
		private string m_strUsersDirectory = string.Empty;
		private string m_strVersion = string.Empty;
		private string m_strNewSecurityCode = string.Empty;
		/// <summary>
		/// Caches only: the Mobile and Email getters re-read the registry on every access.
		/// </summary>
		private string m_strMobile = string.Empty;
		private string m_strEmail = string.Empty;
		private string m_strImportURL = string.Empty;
		private string m_strAltTypist = string.Empty;
		private string m_strPrefTypist = string.Empty;
		private string m_strSRLanguage = string.Empty;
		private string m_strSRLanguage2 = string.Empty;
		private string m_strFacilityUsername = string.Empty;
		/// <summary>
		/// DMPE credentials. After LoadSettings the password is held decrypted in memory, while the
		/// registry copy stays encrypted.
		/// </summary>
		private string m_strDMPEUserId = string.Empty;
		private string m_strDMPEPassword = string.Empty;
		#endregion

		#region Constructor for Client Interface
		/// <summary>
		/// Starts offline with no settings loaded and a zero window handle, then picks the resource
		/// language. The language is read from the General registry key; if it is empty, the
		/// current UI culture's display name is stored there first.
		/// </summary>
		public clswsiAuthorSettings(Drabetia.Client.Services.DataProvider.IDataProviderClient client, clsWsiServerRequests serverRequests)
		{
			SettingsLoaded = false;
			m_blnOnline = false;
			m_lnghWnd = 0;
			m_objWsInternet = client;
			m_objServerRequests = serverRequests;
			m_objResource = new DrabeTia.Client.Resources.wsclsResource();
			m_strLanguage = modGeneralFunctions.GetRegistryValue("Language", "SOFTWARE\\DrabeTia\\General");
			// IsNullOrWhiteSpace also treats a value of spaces only as missing, so that value gets
			// replaced by the culture name.
			if (string.IsNullOrWhiteSpace(m_strLanguage))
			{
				m_strLanguage = System.Globalization.CultureInfo.CurrentUICulture.DisplayName;
				modGeneralFunctions.WriteRegistryValue(m_strLanguage, "Language", "SOFTWARE\\DrabeTia\\General");
			}
			try
			{
				// Maps the stored language name to a supported culture and loads its two-letter
				// resources. If mapping or loading throws, English resources are loaded, so the
				// resource object always has a language after construction.
				var cultureInfo = Dictation.Core.Globalization.CultureInfoHelper.GetCultureInfo(Dictation.Core.Globalization.CultureInfoHelper.GetSupportedLanguage(m_strLanguage));
				m_objResource.LoadLanguage(cultureInfo.TwoLetterISOLanguageName);
			}
			catch
			{
				m_objResource.LoadLanguage("en");
			}
			// SaveReceivedDataToRegistry compares the upper-cased ExeName with "WSAUTHOR" when
			// writing a new profile. "wsiAuthor" upper-cases to "WSIAUTHOR", which differs, so new
			// profiles get AskForJobtype "True" unless ExeName is changed first.
			m_strExeName = "wsiAuthor";
		}
		#endregion

		#region Logon
		/// <summary>
		/// Tries a silent logon first and shows the interactive logon only when that left settings
		/// unloaded or when the command is "Autologoff". The result is true only when settings are
		/// loaded and the controller reports Ok.
		/// </summary>
		public override bool Logon(string strCommand, IWin32Window owner, bool hideCheckBoxes)
		{
			DrabeTia.Libraries.Diagnostics.Logger.Debug("clswsiAuthorSettings.Logon");
			var model = new Drabetia.Client.Modules.Logon.Models.LogonModel();
			var controller = new AuthorLogonController(model, this, owner, hideCheckBoxes);
			DrabeTia.Libraries.Diagnostics.Logger.Debug("clswsiAuthorSettings.Logon InvisibleLogon");
			controller.InvisibleLogon();
			DrabeTia.Libraries.Diagnostics.Logger.Debug("clswsiAuthorSettings.Logon SettingsLoaded=" + SettingsLoaded);
			// An Abort result from the silent attempt suppresses the dialog. A Cancel result
			// clears SettingsLoaded, so the method returns false even if the silent attempt had
			// already loaded settings.
			if (!SettingsLoaded || strCommand == "Autologoff")
			{
				if (model.DialogResult != Dictation.Core.Views.DialogResult.Abort)
				{
					controller.Run();
				}
				if (model.DialogResult == Dictation.Core.Views.DialogResult.Cancel)
				{
					SettingsLoaded = false;
				}
			}
			return SettingsLoaded && controller.CurrentStatus == LogonStatus.Ok;
		}
		#endregion

		#region OnLine
		/// <summary>
		/// Setting true re-authenticates with the current user id and security code, and marks the
		/// client online only when the result is not Error. Setting false goes offline at once,
		/// reloads user settings through the server requests object if there is one, and logs off.
		/// Assigning the current value does nothing, and any exception leaves the client offline
		/// and logged off.
		/// </summary>
		public bool OnLine
		{
			get { return m_blnOnline; }
			set
			{
				try
				{
					if (m_blnOnline != value)
					{
						if (value)
						{
							// The internet client must carry the current credentials and URLs
							// before Authenticate, because PopulateInternetObject is what copies
							// them across.
							this.PopulateInternetObject(this.UserId, this.SecurityCode);
							this.m_lngLastWsInetError = 0;
							// The result is disposed by the using block. Unlike in LoadSettings,
							// its error code is not stored here, so m_lngLastWsInetError stays 0
							// after this call.
							using (var result = this.m_objWsInternet.Authenticate(WsClient.clsWsiInternet.WS_RT_SINGLE, this.Version()))
							{
								if (result.ResultCode != Dictation.Core.Services.ServiceResultCode.Error)
								{
									m_blnOnline = true;
								}
							}
						}
						else
						{
							m_blnOnline = false;

							// Clean up all server only data at logoff
							if (m_objServerRequests != null)
							{
								this.m_objServerRequests.LoadUserSettings();
							}

							this.m_objWsInternet.Logoff();
						}
					}
				}
				catch (Exception)
				{
					m_blnOnline = false;

					// Clean up all server only data at logoff
					this.m_objWsInternet.Logoff();
				}
			}
		}
		#endregion

		#region AllowLessDataInUserField
		/// <summary>
		/// Every persisted setting from here on works the same way: the setter writes to the user's
		/// registry subkey only when the value differs, so assigning the same value again causes no
		/// write. Booleans are stored as "True" or "False" through ToString.
		/// </summary>
		public bool AllowLessDataInUserField
		{
			get { return m_blnAllowLessDataInUserField; }
			set
			{
				if (m_blnAllowLessDataInUserField != value)
				{
					m_blnAllowLessDataInUserField = value;
					// This per-user value overrides the General-key default that LoadSettings
					// reads first, but only when it is non-empty.
					modGeneralFunctions.WriteRegistryValue(m_blnAllowLessDataInUserField.ToString(), "AllowLessDataInUserField", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region NotAllowedToSkipUserField
		public bool NotAllowedToSkipUserField
		{
			get { return m_blnNotAllowedToSkipUserField; }
			set
			{
				if (m_blnNotAllowedToSkipUserField != value)
				{
					m_blnNotAllowedToSkipUserField = value;
					modGeneralFunctions.WriteRegistryValue(m_blnNotAllowedToSkipUserField.ToString(), "NotAllowedToSkipUserField", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region ShowErrorIfUserFieldSkipped
		public bool ShowErrorIfUserFieldSkipped
		{
			get { return m_blnShowErrorIfUserFieldSkipped; }
			set
			{
				if (m_blnShowErrorIfUserFieldSkipped != value)
				{
					m_blnShowErrorIfUserFieldSkipped = value;
					modGeneralFunctions.WriteRegistryValue(m_blnShowErrorIfUserFieldSkipped.ToString(), "ShowErrorIfUserFieldSkipped", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region AllowedToEditSecurityCode
		/// <summary>
		/// The backing field is inherited. Each online login overwrites the stored value from
		/// A_CSECCODE.
		/// </summary>
		public bool AllowedToEditSecurityCode
		{
			get { return m_blnAllowedToEditSecurityCode; }
			set
			{
				if (m_blnAllowedToEditSecurityCode != value)
				{
					m_blnAllowedToEditSecurityCode = value;
					modGeneralFunctions.WriteRegistryValue(m_blnAllowedToEditSecurityCode.ToString(), "AllowedToEditSecurityCode", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region Jobtype
		/// <summary>
		/// Stored under the name "JobType". Every online login overwrites it from A_JOBTYPE, so a
		/// local change lasts only until the next server logon.
		/// </summary>
		public int Jobtype
		{
			get { return m_lngJobType; }
			set
			{
				if (m_lngJobType != value)
				{
					m_lngJobType = value;
					modGeneralFunctions.WriteRegistryValue(m_lngJobType.ToString(), "JobType", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region Department
		/// <summary>
		/// Overwritten from A_DEPT on every online login.
		/// </summary>
		public int Department
		{
			get { return m_lngDepartment; }
			set
			{
				if (m_lngDepartment != value)
				{
					m_lngDepartment = value;
					modGeneralFunctions.WriteRegistryValue(m_lngDepartment.ToString(), "Department", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region SpeechKitPartnerName
		/// <summary>
		/// Stored as plain text, unlike SpeechKitPartnerCode.
		/// </summary>
		public string SpeechKitPartnerName
		{
			get { return m_strSpeechKitPartnerName; }
			set
			{
				if (m_strSpeechKitPartnerName != value)
				{
					m_strSpeechKitPartnerName = value;
					modGeneralFunctions.WriteRegistryValue(m_strSpeechKitPartnerName, "SpeechKitPartnerName", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region SpeechKitPartnerCode
		/// <summary>
		/// Kept in memory as plain text but written to the registry encrypted. LoadSettings
		/// decrypts it on read, so the two helpers below must stay exact inverses.
		/// </summary>
		public string SpeechKitPartnerCode
		{
			get { return m_strSpeechKitPartnerCode; }
			set
			{
				if (m_strSpeechKitPartnerCode != value)
				{
					m_strSpeechKitPartnerCode = value;
					modGeneralFunctions.WriteRegistryValue(EncryptSpeechKitPartnerCode(m_strSpeechKitPartnerCode), "SpeechKitPartnerCode", this.RegistryUserSubKey());
				}
			}
		}

		/// <summary>
		/// Used by this setter and by both branches of SaveReceivedDataToRegistry.
		/// </summary>
		private string EncryptSpeechKitPartnerCode(string speechKitPartnerCode)
		{
			return Dictation.Core.Services.Security.Cryptography.SpeechKitPartnerCodeEncryption.Encrypt(speechKitPartnerCode);
		}

		/// <summary>
		/// Used only by LoadSettings on the stored value; an empty registry value is passed through
		/// GetSafeString first.
		/// </summary>
		private string DecryptSpeechKitPartnerCode(string encryptedSpeechKitPartnerCode)
		{
			return Dictation.Core.Services.Security.Cryptography.SpeechKitPartnerCodeEncryption.Decrypt(encryptedSpeechKitPartnerCode);
		}
		#endregion

		#region PretypeReview
		/// <summary>
		/// Overwritten from A_PRREVIEW on every online login.
		/// </summary>
		public bool PretypeReview
		{
			get { return m_blnPreTypeReview; }
			set
			{
				if (m_blnPreTypeReview != value)
				{
					m_blnPreTypeReview = value;
					modGeneralFunctions.WriteRegistryValue(m_blnPreTypeReview.ToString(), "PreTypeReview", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region WindowAlwaysOnTop
		/// <summary>
		/// New profiles start with "False".
		/// </summary>
		public bool WindowAlwaysOnTop
		{
			get { return m_blnWindowAlwaysOnTop; }
			set
			{
				if (m_blnWindowAlwaysOnTop != value)
				{
					m_blnWindowAlwaysOnTop = value;
					modGeneralFunctions.WriteRegistryValue(m_blnWindowAlwaysOnTop.ToString(), "WindowAlwaysOnTop", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region PosttypeReview
		/// <summary>
		/// Overwritten from A_POREVIEW on every online login.
		/// </summary>
		public bool PosttypeReview
		{
			get { return m_blnPostTypeReview; }
			set
			{
				if (m_blnPostTypeReview != value)
				{
					m_blnPostTypeReview = value;
					modGeneralFunctions.WriteRegistryValue(m_blnPostTypeReview.ToString(), "PostTypeReview", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region AllowedToChangeJobType
		/// <summary>
		/// Overwritten from A_CJTYPE on every online login.
		/// </summary>
		public bool AllowedToChangeJobType
		{
			get { return m_blnAllowedToChangeJobType; }
			set
			{
				if (m_blnAllowedToChangeJobType != value)
				{
					m_blnAllowedToChangeJobType = value;
					modGeneralFunctions.WriteRegistryValue(m_blnAllowedToChangeJobType.ToString(), "AllowedToChangeJobType", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region AllowedToChangeJobRouting
		/// <summary>
		/// Set at login together with AllowedAdvancedJobRouting from A_TALLOC. A value of 0 makes
		/// both false, 1 makes only this one true, and 2 makes both true; any other value leaves
		/// both stored values as they were.
		/// </summary>
		public bool AllowedToChangeJobRouting
		{
			get { return m_blnAllowedToChangeJobRouting; }
			set
			{
				if (m_blnAllowedToChangeJobRouting != value)
				{
					m_blnAllowedToChangeJobRouting = value;
					modGeneralFunctions.WriteRegistryValue(m_blnAllowedToChangeJobRouting.ToString(), "AllowedToChangeJobRouting", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region AllowedAdvancedJobRouting
		/// <summary>
		/// Only true when A_TALLOC is 2 at login.
		/// </summary>
		public bool AllowedAdvancedJobRouting
		{
			get { return m_blnAllowedAdvancedJobRouting; }
			set
			{
				if (m_blnAllowedAdvancedJobRouting != value)
				{
					m_blnAllowedAdvancedJobRouting = value;
					modGeneralFunctions.WriteRegistryValue(m_blnAllowedAdvancedJobRouting.ToString(), "AllowedAdvancedJobRouting", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region AllowedToChangeDepartment
		/// <summary>
		/// Overwritten from A_CJDEPT on every online login.
		/// </summary>
		public bool AllowedToChangeDepartment
		{
			get { return m_blnAllowedToChangeDepartment; }
			set
			{
				if (m_blnAllowedToChangeDepartment != value)
				{
					m_blnAllowedToChangeDepartment = value;
					modGeneralFunctions.WriteRegistryValue(m_blnAllowedToChangeDepartment.ToString(), "AllowedToChangeDepartment", this.RegistryUserSubKey());
				}
			}
		}

		#endregion

		#region AllowedToDictate
		/// <summary>
		/// Overwritten from A_DICTATE on every online login.
		/// </summary>
		public bool AllowedToDictate
		{
			get { return m_blnAllowedToDictate; }
			set
			{
				if (m_blnAllowedToDictate != value)
				{
					m_blnAllowedToDictate = value;
					modGeneralFunctions.WriteRegistryValue(m_blnAllowedToDictate.ToString(), "AllowedToDictate", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region AllowedToReview
		/// <summary>
		/// Overwritten from A_REVIEW on every online login.
		/// </summary>
		public bool AllowedToReview
		{
			get { return m_blnAllowedToReview; }
			set
			{
				if (m_blnAllowedToReview != value)
				{
					m_blnAllowedToReview = value;
					modGeneralFunctions.WriteRegistryValue(m_blnAllowedToReview.ToString(), "AllowedToReview", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region AllowedToChangePriority
		/// <summary>
		/// Overwritten from A_CPRIOR on every online login.
		/// </summary>
		public bool AllowedToChangePriority
		{
			get { return m_blnAllowedToChangePriority; }
			set
			{
				if (m_blnAllowedToChangePriority != value)
				{
					m_blnAllowedToChangePriority = value;
					modGeneralFunctions.WriteRegistryValue(m_blnAllowedToChangePriority.ToString(), "AllowedToChangePriority", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region AllowedToChangeJobWhileReviewing
		/// <summary>
		/// Overwritten from A_CREVIEW on every online login.
		/// </summary>
		public bool AllowedToChangeJobWhileReviewing
		{
			get { return m_blnAllowedToChangeJobWhileReviewing; }
			set
			{
				if (m_blnAllowedToChangeJobWhileReviewing != value)
				{
					m_blnAllowedToChangeJobWhileReviewing = value;
					modGeneralFunctions.WriteRegistryValue(m_blnAllowedToChangeJobWhileReviewing.ToString(), "AllowedToChangeJobWhileReviewing", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region AllowedToChangePreTypeReviewFlag
		/// <summary>
		/// Overwritten from A_CRVWPR on every online login.
		/// </summary>
		public bool AllowedToChangePreTypeReviewFlag
		{
			get { return m_blnAllowedToChangePreTypeReviewFlag; }
			set
			{
				if (m_blnAllowedToChangePreTypeReviewFlag != value)
				{
					m_blnAllowedToChangePreTypeReviewFlag = value;
					modGeneralFunctions.WriteRegistryValue(m_blnAllowedToChangePreTypeReviewFlag.ToString(), "AllowedToChangePreTypeReviewFlag", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region AllowedToChangePostTypeReviewFlag
		/// <summary>
		/// Overwritten from A_CRVWPO on every online login.
		/// </summary>
		public bool AllowedToChangePostTypeReviewFlag
		{
			get { return m_blnAllowedToChangePostTypeReviewFlag; }
			set
			{
				if (m_blnAllowedToChangePostTypeReviewFlag != value)
				{
					m_blnAllowedToChangePostTypeReviewFlag = value;
					modGeneralFunctions.WriteRegistryValue(m_blnAllowedToChangePostTypeReviewFlag.ToString(), "AllowedToChangePostTypeReviewFlag", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region AllowedToDoJobStatusEnquiry
		/// <summary>
		/// Overwritten from A_ENQUIRE on every online login.
		/// </summary>
		public bool AllowedToDoJobStatusEnquiry
		{
			get { return m_blnAllowedToDoJobStatusEnquiry; }
			set
			{
				if (m_blnAllowedToDoJobStatusEnquiry != value)
				{
					m_blnAllowedToDoJobStatusEnquiry = value;
					modGeneralFunctions.WriteRegistryValue(m_blnAllowedToDoJobStatusEnquiry.ToString(), "AllowedToDoJobStatusEnquiry", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region AllowedToChangeJobStatus
		/// <summary>
		/// Overwritten from A_CSTATUS on every online login.
		/// </summary>
		public bool AllowedToChangeJobStatus
		{
			get { return m_blnAllowedToChangeJobStatus; }
			set
			{
				if (m_blnAllowedToChangeJobStatus != value)
				{
					m_blnAllowedToChangeJobStatus = value;
					modGeneralFunctions.WriteRegistryValue(m_blnAllowedToChangeJobStatus.ToString(), "AllowedToChangeJobStatus", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region FastRewind
		/// <summary>
		/// A new profile always stores a fast rewind above the normal one: with A_FREWIND 3 and
		/// A_NREWIND 5, FastRewind is written as 6, while A_FREWIND 8 is kept as 8. The backing
		/// field is inherited.
		/// </summary>
		public int FastRewind
		{
			get { return m_lngFastRewind; }
			set
			{
				if (m_lngFastRewind != value)
				{
					m_lngFastRewind = value;
					modGeneralFunctions.WriteRegistryValue(m_lngFastRewind.ToString(), "FastRewind", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region NormalRewind
		/// <summary>
		/// Taken from A_NREWIND only when a new profile is created; later logins keep the local
		/// value.
		/// </summary>
		public int NormalRewind
		{
			get { return m_lngNormalRewind; }
			set
			{
				if (m_lngNormalRewind != value)
				{
					m_lngNormalRewind = value;
					modGeneralFunctions.WriteRegistryValue(m_lngNormalRewind.ToString(), "NormalRewind", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region Speed
		/// <summary>
		/// Taken from A_SPEED only when a new profile is created.
		/// </summary>
		public int Speed
		{
			get { return m_lngSpeed; }
			set
			{
				if (m_lngSpeed != value)
				{
					m_lngSpeed = value;
					modGeneralFunctions.WriteRegistryValue(m_lngSpeed.ToString(), "Speed", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region Volume
		/// <summary>
		/// Taken from A_VOLUME only when a new profile is created.
		/// </summary>
		public int Volume
		{
			get { return m_lngVolume; }
			set
			{
				if (m_lngVolume != value)
				{
					m_lngVolume = value;
					modGeneralFunctions.WriteRegistryValue(m_lngVolume.ToString(), "Volume", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region Microphone
		/// <summary>
		/// New profiles start at 5; the server never supplies this value.
		/// </summary>
		public int Microphone
		{
			get { return m_lngMicrophone; }
			set
			{
				if (m_lngMicrophone != value)
				{
					m_lngMicrophone = value;
					modGeneralFunctions.WriteRegistryValue(m_lngMicrophone.ToString(), "Microphone", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region AskForDepartment
		/// <summary>
		/// New profiles start with "False".
		/// </summary>
		public bool AskForDepartment
		{
			get { return m_blnAskForDepartment; }
			set
			{
				if (m_blnAskForDepartment != value)
				{
					m_blnAskForDepartment = value;
					modGeneralFunctions.WriteRegistryValue(m_blnAskForDepartment.ToString(), "AskForDepartment", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region AskForJobType
		/// <summary>
		/// Note that the registry name is "AskForJobtype" with a lower-case t. The default for new
		/// profiles depends on ExeName.
		/// </summary>
		public bool AskForJobType
		{
			get { return m_blnAskForJobtype; }
			set
			{
				if (m_blnAskForJobtype != value)
				{
					m_blnAskForJobtype = value;
					modGeneralFunctions.WriteRegistryValue(m_blnAskForJobtype.ToString(), "AskForJobtype", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region JobRecordsAutoRefresh
		/// <summary>
		/// Read back in LoadSettings through GetSafeBoolean.
		/// </summary>
		public bool JobRecordsAutoRefresh
		{
			get { return m_blnJobRecordsAutoRefresh; }
			set
			{
				if (m_blnJobRecordsAutoRefresh != value)
				{
					m_blnJobRecordsAutoRefresh = value;
					modGeneralFunctions.WriteRegistryValue(m_blnJobRecordsAutoRefresh.ToString(), "JobRecordsAutoRefresh", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region JobRecordsRefreshInterval
		/// <summary>
		/// Read through Conversion.Val, so a stored "15 min" becomes 15 and an empty value becomes
		/// 0.
		/// </summary>
		public int JobRecordsRefreshInterval
		{
			get { return m_lngJobRecordsRefreshInterval; }
			set
			{
				if (m_lngJobRecordsRefreshInterval != value)
				{
					m_lngJobRecordsRefreshInterval = value;
					modGeneralFunctions.WriteRegistryValue(m_lngJobRecordsRefreshInterval.ToString(), "JobRecordsRefreshInterval", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region JobRecordsDownloadDays
		/// <summary>
		/// LoadSettings uses 7 only when the registry value is missing or empty; a stored "0" stays
		/// 0.
		/// </summary>
		public int JobRecordsDownloadDays
		{
			get { return m_lngJobRecordsDownloadDays; }
			set
			{
				if (m_lngJobRecordsDownloadDays != value)
				{
					m_lngJobRecordsDownloadDays = value;
					modGeneralFunctions.WriteRegistryValue(m_lngJobRecordsDownloadDays.ToString(), "JobRecordsDownloadDays", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region JobPropertiesDisplay
		/// <summary>
		/// Always reads 0 and ignores assignments; nothing is stored.
		/// </summary>
		public int JobPropertiesDisplay
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}
		#endregion

		#region AutostartNewJob
		/// <summary>
		/// Read back in LoadSettings through GetSafeBoolean.
		/// </summary>
		public bool AutostartNewJob
		{
			get { return m_blnAutostartNewJob; }
			set
			{
				if (m_blnAutostartNewJob != value)
				{
					m_blnAutostartNewJob = value;
					modGeneralFunctions.WriteRegistryValue(m_blnAutostartNewJob.ToString(), "AutostartNewJob", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region ReadingPaneDisplayed
		public bool ReadingPaneDisplayed
		{
			get { return m_blnReadingPaneDisplayed; }
			set
			{
				if (m_blnReadingPaneDisplayed != value)
				{
					m_blnReadingPaneDisplayed = value;
					modGeneralFunctions.WriteRegistryValue(m_blnReadingPaneDisplayed.ToString(), "ReadingPaneDisplayed", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region ReuseKeyfield
		/// <summary>
		/// Read back in LoadSettings through GetSafeBoolean.
		/// </summary>
		public bool ReuseKeyfield
		{
			get { return m_blnReuseKeyfield; }
			set
			{
				if (m_blnReuseKeyfield != value)
				{
					m_blnReuseKeyfield = value;
					modGeneralFunctions.WriteRegistryValue(m_blnReuseKeyfield.ToString(), "ReuseKeyfield", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region NextJobNumber
		/// <summary>
		/// Reading this property has a side effect: it returns the current number, then advances
		/// and persists the next one, so every get uses up a number. A read that returns 99999999
		/// stores 1 as the next value.
		/// </summary>
		public int NextJobNumber
		{
			get
			{
				int functionReturnValue = 0;
				functionReturnValue = m_lngNextJobNumber;
				m_lngNextJobNumber++;
				if (m_lngNextJobNumber > 99999999)
				{
					m_lngNextJobNumber = 1;
				}
				modGeneralFunctions.WriteRegistryValue(m_lngNextJobNumber.ToString(), "NextJobNumber", this.RegistryUserSubKey(), true);
				return functionReturnValue;
			}
		}
		#endregion

		#region WorkingDirectory
		/// <summary>
		/// The value is normalised to end in a backslash, so "C:\Work" becomes "C:\Work\", and it
		/// is written to the local-machine hive, unlike the other settings. The change test runs
		/// before normalising, so assigning "C:\Work" while "C:\Work\" is held still writes.
		/// </summary>
		public string WorkingDirectory
		{
			get { return m_strWorkingDirectory; }
			set
			{
				if (m_strWorkingDirectory != value)
				{
					m_strWorkingDirectory = value;
					if (Strings.Right(m_strWorkingDirectory, 1) != "\\")
					{
						m_strWorkingDirectory = m_strWorkingDirectory + "\\";
					}
					modGeneralFunctions.WriteLocalMachineRegistryValue(m_strWorkingDirectory, "WorkingDirectory", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region UsersDirectory
		/// <summary>
		/// Normalised the same way, but kept only in memory. LoadSettings sets it to the raw
		/// UserWorkingDirectory value without normalising.
		/// </summary>
		public string UsersDirectory
		{
			get { return m_strUsersDirectory; }
			set
			{
				if (m_strUsersDirectory != value)
				{
					m_strUsersDirectory = value;
					if (Strings.Right(m_strUsersDirectory, 1) != "\\")
					{
						m_strUsersDirectory = m_strUsersDirectory + "\\";
					}
				}
			}
		}
		#endregion

		#region PlaybarWidth
		/// <summary>
		/// Playbar geometry: each value is persisted on change and read back through Val in
		/// LoadSettings.
		/// </summary>
		public int PlaybarWidth
		{
			get { return m_lngPlaybarWidth; }
			set
			{
				if (m_lngPlaybarWidth != value)
				{
					m_lngPlaybarWidth = value;
					modGeneralFunctions.WriteRegistryValue(m_lngPlaybarWidth.ToString(), "PlaybarWidth", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region PlaybarHeight
		public int PlaybarHeight
		{
			get { return m_lngPlaybarHeight; }
			set
			{
				if (m_lngPlaybarHeight != value)
				{
					m_lngPlaybarHeight = value;
					modGeneralFunctions.WriteRegistryValue(m_lngPlaybarHeight.ToString(), "PlaybarHeight", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region OutlookbarWidth
		public int OutlookbarWidth
		{
			get { return m_lngOutlookbarWidth; }
			set
			{
				if (m_lngOutlookbarWidth != value)
				{
					m_lngOutlookbarWidth = value;
					modGeneralFunctions.WriteRegistryValue(m_lngOutlookbarWidth.ToString(), "OutlookbarWidth", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region PlaybarLeft
		/// <summary>
		/// The backing field is inherited; LoadSettings reads it from "PlaybarLeft".
		/// </summary>
		public int PlaybarLeft
		{
			get { return m_lngPlaybarLeft; }
			set
			{
				if (m_lngPlaybarLeft != value)
				{
					m_lngPlaybarLeft = value;
					modGeneralFunctions.WriteRegistryValue(m_lngPlaybarLeft.ToString(), "PlaybarLeft", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region PlaybarSize
		public int PlaybarSize
		{
			get { return m_lngPlaybarSize; }
			set
			{
				if (m_lngPlaybarSize != value)
				{
					m_lngPlaybarSize = value;
					modGeneralFunctions.WriteRegistryValue(m_lngPlaybarSize.ToString(), "PlaybarSize", this.RegistryUserSubKey());
				}
			}
		}

		#endregion

		#region PlaybarTop
		/// <summary>
		/// The backing field is inherited; LoadSettings reads it from "PlaybarTop".
		/// </summary>
		public int PlaybarTop
		{
			get { return m_lngPlaybarTop; }
			set
			{
				if (m_lngPlaybarTop != value)
				{
					m_lngPlaybarTop = value;
					modGeneralFunctions.WriteRegistryValue(m_lngPlaybarTop.ToString(), "PlaybarTop", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region hWnd
		/// <summary>
		/// Kept in memory only.
		/// </summary>
		public int hWnd
		{
			get { return m_lnghWnd; }
			set { m_lnghWnd = value; }
		}
		#endregion

		#region TypistId

		// Can be different from UserId
		public string TypistId
		{
			get { return m_strTypistId; }
			// Kept in memory only; LoadSettings resets it to empty on every load.
			set
			{
				if (m_strTypistId != value)
				{
					m_strTypistId = value;
				}
			}
		}
		#endregion

		#region UseLocalSREngine
		/// <summary>
		/// New profiles start with "False".
		/// </summary>
		public bool UseLocalSREngine
		{
			get { return m_blnUseLocalSREngine; }
			set
			{
				if (m_blnUseLocalSREngine != value)
				{
					m_blnUseLocalSREngine = value;
					modGeneralFunctions.WriteRegistryValue(m_blnUseLocalSREngine.ToString(), "UseLocalSREngine", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region SREngine
		/// <summary>
		/// Stored as given; LoadSettings reads it back unchanged.
		/// </summary>
		public string SREngine
		{
			get { return m_strSREngine; }
			set
			{
				if (m_strSREngine != value)
				{
					m_strSREngine = value;
					modGeneralFunctions.WriteRegistryValue(m_strSREngine, "SREngine", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region SRUserId
		public string SRUserId
		{
			get { return m_strSRUserId; }
			set
			{
				if (m_strSRUserId != value)
				{
					m_strSRUserId = value;
					modGeneralFunctions.WriteRegistryValue(m_strSRUserId, "SRUserId", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region SRContext
		public string SRContext
		{
			get { return m_strSRContext; }
			set
			{
				if (m_strSRContext != value)
				{
					m_strSRContext = value;
					modGeneralFunctions.WriteRegistryValue(m_strSRContext, "SRContext", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region SelfCorrection
		/// <summary>
		/// Stored under "SRSelfCorrection", not under the property name.
		/// </summary>
		public bool SelfCorrection
		{
			get { return m_blnSelfCorrection; }
			set
			{
				if (m_blnSelfCorrection != value)
				{
					m_blnSelfCorrection = value;
					modGeneralFunctions.WriteRegistryValue(m_blnSelfCorrection.ToString(), "SRSelfCorrection", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region ServerRecognition
		/// <summary>
		/// Stored under "SRServerRecognition".
		/// </summary>
		public bool ServerRecognition
		{
			get { return m_blnServerRecognition; }
			set
			{
				if (m_blnServerRecognition != value)
				{
					m_blnServerRecognition = value;
					modGeneralFunctions.WriteRegistryValue(m_blnServerRecognition.ToString(), "SRServerRecognition", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region ForegroundRecognition
		/// <summary>
		/// Stored under "SRForegroundRecognition" and read back through Val.
		/// </summary>
		public int ForegroundRecognition
		{
			get { return m_lngForegroundRecognition; }
			set
			{
				if (m_lngForegroundRecognition != value)
				{
					m_lngForegroundRecognition = value;
					modGeneralFunctions.WriteRegistryValue(m_lngForegroundRecognition.ToString(), "SRForegroundRecognition", this.RegistryUserSubKey());
				}
			}
		}
		#endregion

		#region ForegroundWordProcessor
		/// <summary>
		/// Always reads empty and ignores assignments.
		/// </summary>
		public string ForegroundWordProcessor
		{
			get
			{
				return string.Empty;
			}
			set
			{
			}
		}
		#endregion

		#region SpeechMagicVersion
		public int SpeechMagicVersion
		{
			get
			{
				//When using the local SR engine (to Philips Speech SDK)
				//this property is set to the major version of the
				//SpeechSDK module by FindSpeechMagicVersion.
				m_strSpeechMagicVersion = FindSpeechMagicVersion();
				//because the version is registry entry sitting in LocalMachine,
				//we have to write the value ourselves.
				modGeneralFunctions.WriteRegistryValue(m_strSpeechMagicVersion, "SpeechMagicVersion", "SOFTWARE\\DrabeTia\\General");

				// Conversion.Val reads the leading number, so "11" gives 11 and the fallback "0"
				// gives 0. The registry write above happens on every read.
				return modGeneralFunctions.GetSafeInteger(Conversion.Val(m_strSpeechMagicVersion));
			}
		}
		#endregion

		#region DragonVersion
		public int DragonVersion
		{
			get
			{
				//When using the local SR engine (to Nuance Dragon Speech Recognition)
				//this property is set to the major version of the
				//Dragon module by FindDragonVersion.
				m_strDragonVersion = FindDragonVersion();
				//because the version is registry entry sitting in LocalMachine,
				//we have to write the value ourselves.
				modGeneralFunctions.WriteRegistryValue(m_strDragonVersion, "DragonVersion", "SOFTWARE\\DrabeTia\\General");

				// The finder can return an empty string when its activation check clears the
				// version. Val of an empty string is 0, so the property then reads 0.
				return modGeneralFunctions.GetSafeInteger(Conversion.Val(m_strDragonVersion));
			}
		}
		#endregion

		#region ExeName
		/// <summary>
		/// Kept in memory only.
		/// </summary>
		public string ExeName
		{
			get { return m_strExeName; }
			set { m_strExeName = value; }
		}
		#endregion

		#region Mobile
		/// <summary>
		/// The getter re-reads the registry every time, so a value written by the login sync is
		/// seen at once. The setter writes even when the value is unchanged.
		/// </summary>
		public string Mobile
		{
			get
			{
				m_strMobile = modGeneralFunctions.GetRegistryValue("Mobile", this.RegistryUserSubKey());
				return m_strMobile;
			}
			set
			{
				m_strMobile = value;
				modGeneralFunctions.WriteRegistryValue(m_strMobile, "Mobile", this.RegistryUserSubKey());
			}
		}
		#endregion

		#region Email
		/// <summary>
		/// Behaves like Mobile: the getter re-reads the registry and the setter always writes.
		/// </summary>
		public string Email
		{
			get
			{
				m_strEmail = modGeneralFunctions.GetRegistryValue("Email", this.RegistryUserSubKey());
				return m_strEmail;
			}
			set
			{
				m_strEmail = value;
				modGeneralFunctions.WriteRegistryValue(m_strEmail, "Email", this.RegistryUserSubKey());
			}
		}
		#endregion

		#region ImportURL
		/// <summary>
		/// Unlike most setters, this writes on every assignment, changed or not.
		/// </summary>
		public string ImportURL
		{
			get { return m_strImportURL; }
			set
			{
				m_strImportURL = value;
				modGeneralFunctions.WriteRegistryValue(m_strImportURL, "ImportURL", this.RegistryUserSubKey());
			}
		}
		#endregion

		#region AltTypist
		/// <summary>
		/// Writes on every assignment; each online login overwrites it from A_ALT_TYPIST.
		/// </summary>
		public string AltTypist
		{
			get { return m_strAltTypist; }
			set
			{
				m_strAltTypist = value;
				modGeneralFunctions.WriteRegistryValue(m_strAltTypist, "AltTypist", this.RegistryUserSubKey());
			}
		}
		#endregion

		#region PrefTypist
		/// <summary>
		/// Writes on every assignment; each online login overwrites it from A_PREF_TYPIST.
		/// </summary>
		public string PrefTypist
		{
			get { return m_strPrefTypist; }
			set
			{
				m_strPrefTypist = value;
				modGeneralFunctions.WriteRegistryValue(m_strPrefTypist, "PrefTypist", this.RegistryUserSubKey());
			}
		}
		#endregion

		#region MustTypeSecurity
		/// <summary>
		/// Set from SS_MUSTTYPESEC by SaveReceivedDataToRegistry; not persisted.
		/// </summary>
		public bool MustTypeSecurity
		{
			get { return m_blnMustTypeSecurity; }
			set { m_blnMustTypeSecurity = value; }
		}
		#endregion

		#region ComplexSecurity
		/// <summary>
		/// Set from SS_COMPLEXSEC at login; not persisted.
		/// </summary>
		public bool ComplexSecurity
		{
			get { return m_blnComplexSecurity; }
			set { m_blnComplexSecurity = value; }
		}
		#endregion

		#region MinimumSecurityLength
		/// <summary>
		/// Set from SS_MINSECLEN at login; not persisted.
		/// </summary>
		public int MinimumSecurityLength
		{
			get { return m_lngMinimumSecurityLength; }
			set { m_lngMinimumSecurityLength = value; }
		}
		#endregion

		#region SubmitterAccount
		/// <summary>
		/// Always reads empty and ignores assignments.
		/// </summary>
		public string SubmitterAccount
		{
			get
			{
				return string.Empty;
			}
			set
			{
			}
		}
		#endregion

		#region GetSupportPageURL
		/// <summary>
		/// Returns a built-in default unless the local-machine General key holds a non-empty
		/// SupportPageURL, which then takes its place.
		/// </summary>
		public string GetSupportPageURL
		{
			get
			{
				string supportUrl = string.Empty;

				supportUrl = "https://support.vendor.example/healthcare/support.html";

				var url = modGeneralFunctions.GetLocalMachineRegistryValue("SupportPageURL", "SOFTWARE\\DrabeTia\\General");
				if (url != "")
				{
					supportUrl = url;
				}
				return supportUrl;
			}
		}
		#endregion

		#region LoadSettings
		/// <summary>
		/// Returns true only after every step succeeds; only here is SettingsLoaded set to true.
		/// Failure paths show a message or log, then return false. Any exception, including one
		/// thrown by SaveReceivedDataToRegistry, is logged at debug level and returns false.
		/// p_SecurityCode works in both directions: the method can rewrite it to the part after a
		/// comma, or to the shutdown marker once an installer has been started.
		/// </summary>
		public override bool LoadSettings(int p_UserId, ref string p_SecurityCode, bool p_Online)
		{
			var functionReturnValue = false;
			DrabeTia.Libraries.Diagnostics.Logger.Debug("clswsiAuthorSettings.LoadSettings");
			try
			{
				int lngPos = 0;
				string strTemp = string.Empty;
				string achWD = string.Empty;
				string strDecipter = string.Empty;
				string strSecurityCodeDecipher = string.Empty;

				// The user id is set before any registry access, because all the per-user reads
				// below go through RegistryUserSubKey.
				UserId = p_UserId;
				m_lngUserId = p_UserId;
				m_strSecurityCode = p_SecurityCode;
				m_lngLockOutMinutes = modGeneralFunctions.GetSafeInteger(modGeneralFunctions.GetRegistryValue("LockOutMinutes", this.RegistryUserSubKey()));
				// The per-user working directory comes from the local-machine hive, falling back
				// to the General key when empty. Either way it is forced to end in a backslash.
				m_strWorkingDirectory = modGeneralFunctions.GetLocalMachineRegistryValue("WorkingDirectory", this.RegistryUserSubKey());
				if (m_strWorkingDirectory == "")
				{
					m_strWorkingDirectory = modGeneralFunctions.GetLocalMachineRegistryValue("WorkingDirectory", "SOFTWARE\\DrabeTia\\General");
				}

				if (Strings.Right(m_strWorkingDirectory, 1) != "\\")
				{
					m_strWorkingDirectory = m_strWorkingDirectory + "\\";
				}
				// When UserWorkingDirectory is configured, environment variables in it are
				// expanded and the directory is created. m_strUsersDirectory keeps the unexpanded
				// value.
				m_strUserWorkingDirectory = modGeneralFunctions.GetLocalMachineRegistryValue("UserWorkingDirectory", "SOFTWARE\\DrabeTia\\General");
				//set this for the case of temporary download files
				m_strUsersDirectory = modGeneralFunctions.GetLocalMachineRegistryValue("UserWorkingDirectory", "SOFTWARE\\DrabeTia\\General");
				if (m_strUserWorkingDirectory != "")
				{
					m_strUserWorkingDirectory = modGeneralFunctions.ExpandEnvironmentStringsHelperMethod(m_strUserWorkingDirectory);
					modGeneralFunctions.MakeDirs(m_strUserWorkingDirectory);
				}
				else
				{
					// Otherwise the root is derived from the working directory; IndexOf plus one
					// gives the 1-based position of the first backslash. For "C:\Work\" that is 3,
					// so the root becomes "C:\DrabeTia". For "\\srv\share\" it is 1, so the server
					// name's end is found from character 3 (position 6) and the root becomes
					// "\\srv\DrabeTia". Any other position of 1 or 2, or no backslash at all,
					// reaches the error message and returns false.
					lngPos = m_strWorkingDirectory.IndexOf('\\') + 1;
					if (lngPos > 0 && lngPos < 3)
					{
						if (Strings.Left(m_strWorkingDirectory, 2) == "\\\\")
						{
							lngPos = Strings.InStr(3, m_strWorkingDirectory, "\\", CompareMethod.Binary);
						}
						else
						{
							lngPos = 0;
						}
					}
					if (lngPos > 0)
					{
						m_strUserWorkingDirectory = Strings.Left(m_strWorkingDirectory, lngPos) + "DrabeTia";
					}
					else
					{
						MessageBox.Show(m_objResource.GetResourceString(184), m_objResource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
					// MakeDirs failures are swallowed; the Exists recheck decides, and a directory
					// that still doesn't exist shows an error and stops the load.
					if (Directory.Exists(m_strUserWorkingDirectory) == false)
					{
						try
						{
							modGeneralFunctions.MakeDirs(m_strUserWorkingDirectory);
						}
						catch
						{
						}
						if (Directory.Exists(m_strUserWorkingDirectory) == false)
						{
							MessageBox.Show(m_objResource.GetResourceString(185), m_objResource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return false;
						}
					}
					// Appends a "Users" child, adding a separator only when one is needed, and
					// applies the same create-and-recheck rule.
					if (Strings.Right(m_strUserWorkingDirectory, 1) == "\\")
					{
						m_strUserWorkingDirectory = m_strUserWorkingDirectory + "Users";
					}
					else
					{
						m_strUserWorkingDirectory = m_strUserWorkingDirectory + "\\Users";
					}
					if (Directory.Exists(m_strUserWorkingDirectory) == false)
					{
						try
						{
							modGeneralFunctions.MakeDirs(m_strUserWorkingDirectory);
						}
						catch
						{
						}
						if (Directory.Exists(m_strUserWorkingDirectory) == false)
						{
							MessageBox.Show(m_objResource.GetResourceString(185), m_objResource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return false;
						}
					}
				}
				//get rid of any trailing slash
				if (Strings.Right(m_strUserWorkingDirectory, 1) == "\\")
				{
					m_strUserWorkingDirectory = Strings.Left(m_strUserWorkingDirectory, m_strUserWorkingDirectory.Length - 1);
				}
				// The user id is zero-padded to six digits, so id 42 under "C:\DrabeTia\Users"
				// gives "C:\DrabeTia\Users\000042\". Formats with more than six digits are not
				// truncated.
				m_strUserWorkingDirectory = m_strUserWorkingDirectory + "\\" + StringsHelper.Format(m_lngUserId, "000000") + "\\";
				// achWD keeps this per-user base, so the facility subfolder can be re-derived from
				// it later without stacking.
				achWD = m_strUserWorkingDirectory;
				m_strFacilityName = modGeneralFunctions.GetRegistryValue("FacilityName", this.RegistryUserSubKey());
				// A facility name other than "DrabeTia" (in any case) adds a subfolder. MakeDirs
				// is given the path without its trailing backslash.
				if (m_strFacilityName != "" && m_strFacilityName.ToUpper() != "DRABETIA")
				{
					m_strUserWorkingDirectory = achWD + m_strFacilityName + "\\";
					modGeneralFunctions.MakeDirs(Strings.Left(m_strUserWorkingDirectory, m_strUserWorkingDirectory.Length - 1));
				}

				// These General-key values are defaults; the per-user values read later replace
				// them only when non-empty.
				m_blnNotAllowedToSkipUserField = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("NotAllowedToSkipUserField", "SOFTWARE\\DrabeTia\\General"));
				m_blnAllowLessDataInUserField = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("AllowLessDataInUserField", "SOFTWARE\\DrabeTia\\General"));
				m_blnShowErrorIfUserFieldSkipped = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("ShowErrorIfUserFieldSkipped", "SOFTWARE\\DrabeTia\\General"));

				// Without a server URL nothing more can be done, so loading stops with false
				// before any credential check.
				bool fileUsed = modGeneralFunctions.GetDrabeTiaURL(out m_strDrabeTiaURL, this.RegistryUserSubKey());
				if (m_strDrabeTiaURL == "")
				{
					return functionReturnValue;
				}
				// Exactly one slash separates the base URL from "FileUpload", whether or not the
				// base already ends in "/".
				if (Strings.Right(m_strDrabeTiaURL, 1) != "/")
				{
					m_strUploadURL = m_strDrabeTiaURL + "/FileUpload";
				}
				else
				{
					m_strUploadURL = m_strDrabeTiaURL + "FileUpload";
				}

				m_strInternetUserName = modGeneralFunctions.GetRegistryValue("InternetUserName", this.RegistryUserSubKey()).Trim();
				m_strInternetPassword = modGeneralFunctions.GetRegistryValue("InternetPassword", this.RegistryUserSubKey()).Trim();
				// A stored internet password without the InternetEncryption marker is treated as
				// plain text. The marker is set and the password is re-stored encrypted, while the
				// in-memory copy stays plain. When the marker exists, the stored value is
				// decrypted with it.
				if (m_strInternetPassword != "")
				{
					strDecipter = modGeneralFunctions.GetRegistryValue("InternetEncryption", this.RegistryUserSubKey());
					if (strDecipter == "")
					{
						modGeneralFunctions.WriteRegistryValue("True", "InternetEncryption", this.RegistryUserSubKey(), true);
						modGeneralFunctions.WriteRegistryValue(Encryption.EncryptPassword(m_strInternetPassword), "InternetPassword", this.RegistryUserSubKey(), true);
					}
					else
					{
						m_strInternetPassword = Encryption.DecryptPassword(m_strInternetPassword, ref strDecipter);
					}
				}

				string strUserType = string.Empty;

				if (p_Online)
				{
					// The client is given the credentials, and the user directory is created,
					// before Authenticate so that downloads have somewhere to go.
					PopulateInternetObject(this.m_lngUserId, this.m_strSecurityCode);
					m_lngLastWsInetError = 0;
					modGeneralFunctions.MakeDirs(Strings.Left(m_strUserWorkingDirectory, m_strUserWorkingDirectory.Length - 1));
					using (var result = this.m_objWsInternet.Authenticate(Drabetia.Dictation.Client.WsClient.clsWsiInternet.WS_RT_SINGLE, Version()))
					{
						// On a non-Error result the recordset is first passed to
						// LoginRecordsetLoaded handlers and then saved to the registry. The
						// registry reads further down therefore see the server's values, and the
						// error code is recorded whatever the outcome.
						if (result.ResultCode != Drabetia.Dictation.Core.Services.ServiceResultCode.Error)
						{
							m_blnOnline = true;
							OnLoginRecordsetLoaded(result.ResultValue);
							SaveReceivedDataToRegistry(result.ResultValue);
						}
						m_lngLastWsInetError = result.ErrorCode;
					}

					// Only local administrators are offered the update. Accepting starts the
					// installer, sets p_SecurityCode to the shutdown marker and returns false.
					// Declining falls through to the comma and version checks, while
					// non-administrators get false at once.
					if (m_lngLastWsInetError == WS_ERR_CLIENT_SOFTWARE_UPDATE)
					{
						if (new WindowsAuthorizationService().IsUserALocalAdmin())
						{
							if (MessageBox.Show(this.m_objResource.GetResourceString(181), this.m_objResource.GetResourceString(102), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
							{
								this.SoftwareUpdate();
								p_SecurityCode = "SYSTEM_SAYS_SHUTDOWN_NOW";
								return false;
							}
						}
						else
						{
							return false;
						}
					}
					else if (m_lngLastWsInetError != 0)
					{
						// Credential and lock-out codes show their own messages. Every other
						// non-zero code goes to the shared error display, and all of them return
						// false.
						if (m_lngLastWsInetError == ws__ERR_INVALID_USERNAME || m_lngLastWsInetError == WSI_ERR_INVALID_SEC)
						{
							MessageBox.Show(OwnerForm, DrabeTia.Client.Resources.LangStrings.InvalidUsernameandPassword, DrabeTia.Client.Resources.LangStrings.ClientProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return functionReturnValue;
						}
						if (m_lngLastWsInetError == ws__ERR_ACCT_LOCKED)
						{
							MessageBox.Show(OwnerForm, DrabeTia.Client.Resources.LangStrings.AccountLockedContactAdmin, DrabeTia.Client.Resources.LangStrings.ClientProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return functionReturnValue;
						}

						modGeneralFunctions.ShowWsInetError(OwnerForm, m_lngLastWsInetError, m_objResource);
						return functionReturnValue;
					}

					// A comma marks a combined entry. The load restarts online using
					// m_strSecurityCode, which SaveReceivedDataToRegistry replaced from A_SECCODE
					// when the login began with id 0. The same code is handed back to the caller.
					if (p_SecurityCode.IndexOf(',') >= 0)
					{
						p_SecurityCode = m_strSecurityCode;
						return LoadSettings(m_lngUserId, ref m_strSecurityCode, true);
					}

					m_lngLastWsInetError = 0;
					// The version check runs only for local administrators. The error field is
					// cleared first, so a declined software update leaves no stale code behind.
					if (new WindowsAuthorizationService().IsUserALocalAdmin())
					{
						int updateCheckResult = m_objWsInternet.CheckVersion(CLIENT_TYPE_AUTHOR, Application.ProductVersion);
						if (updateCheckResult == WS_ERR_CLIENT_VERSION_UPDATE)
						{
							if (System.Windows.Forms.MessageBox.Show(this.m_objResource.GetResourceString(182), this.m_objResource.GetResourceString(102), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
							{
								this.SoftwareUpdate();
								p_SecurityCode = "SYSTEM_SAYS_SHUTDOWN_NOW";
								return functionReturnValue;
							}
						}
						else if (updateCheckResult != WS_ERR_OK)
						{
							DrabeTia.Libraries.Diagnostics.Logger.Warning("clswsiAuthorSettings.LoadSettings client version update check result: " + updateCheckResult);
						}
					}
					else
					{
						DrabeTia.Libraries.Diagnostics.Logger.Info("clswsiAuthorSettings.LoadSettings user is not an admin. Skipping software update check.");
					}
				}
				else if (m_lngUserId == 0 && p_SecurityCode.IndexOf(',') >= 0)
				{
					// Offline with id 0, an entry such as "author1,abc" is split at its first
					// comma: "author1" becomes the user name and "abc" the security code.
					// GetUserId resolves the id, and the load restarts offline with the split
					// code, which is also returned to the caller.
					strTemp = Strings.Left(p_SecurityCode, p_SecurityCode.IndexOf(','));
					m_strSecurityCode = Strings.Mid(p_SecurityCode, p_SecurityCode.IndexOf(',') + 1 + 1, p_SecurityCode.Length - (p_SecurityCode.IndexOf(',') + 1) + 1);
					p_SecurityCode = m_strSecurityCode;
					m_lngUserId = modGeneralFunctions.GetUserId("Author", strTemp, m_strSecurityCode);
					return LoadSettings(m_lngUserId, ref m_strSecurityCode, false);
				}

				// The registry must mark this user as an Author; otherwise the credentials message
				// is shown. This check applies both online and offline.
				strUserType = modGeneralFunctions.GetSafeString(modGeneralFunctions.GetRegistryValue("UserType", this.RegistryUserSubKey()));
				if (strUserType != "Author")
				{
					MessageBox.Show(m_objResource.GetResourceString(131), m_objResource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return functionReturnValue;
				}

				// The stored code is decrypted and compared exactly with the one supplied.
				// LastAuthorEmailUserId is recorded before the comparison, so it is written even
				// when the codes differ.
				m_strSecurityCode = modGeneralFunctions.GetRegistryValue("SecurityCode", this.RegistryUserSubKey());
				m_strSecurityCode = Encryption.DecryptPassword(m_strSecurityCode, ref strSecurityCodeDecipher);
				modGeneralFunctions.WriteRegistryValue(m_lngUserId.ToString(), "LastAuthorEmailUserId", "SOFTWARE\\DrabeTia\\General", true);
				if (m_strSecurityCode != p_SecurityCode)
				{
					// The raw stored value is parsed as a number in the current culture to choose
					// between message 154 and message 131.
					double securityCodeDouble = 0;
					if (double.TryParse(modGeneralFunctions.GetRegistryValue("SecurityCode", this.RegistryUserSubKey()), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture.NumberFormat, out securityCodeDouble))
					{
						//Registry security code is a number, therefore a new speech magic connection
						//has been used
						MessageBox.Show(m_objResource.GetResourceString(154), m_objResource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else
					{
						//Credentials incorrect
						MessageBox.Show(m_objResource.GetResourceString(131), m_objResource.GetResourceString(102), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					return functionReturnValue;
				}

				// The facility subfolder is applied here only if the earlier lookup found no name.
				// The resulting directory is then created without its trailing backslash.
				if (m_strFacilityName == "")
				{
					achWD = m_strUserWorkingDirectory;
					m_strFacilityName = modGeneralFunctions.GetRegistryValue("FacilityName", this.RegistryUserSubKey());
					if (m_strFacilityName != "" && m_strFacilityName.ToUpper() != "DRABETIA")
					{
						m_strUserWorkingDirectory = achWD + m_strFacilityName + "\\";
					}
				}
				modGeneralFunctions.MakeDirs(Strings.Left(m_strUserWorkingDirectory, m_strUserWorkingDirectory.Length - 1));

				// From here every preference comes from the registry. After an online login that
				// registry already holds the server values saved above. Numeric values pass
				// through Val and GetSafeInteger, so missing entries read as 0.
				m_blnOnline = p_Online;
				m_lngPlaybarTop = modGeneralFunctions.GetSafeInteger(Conversion.Val(modGeneralFunctions.GetRegistryValue("PlaybarTop", this.RegistryUserSubKey())));
				m_lngPlaybarLeft = modGeneralFunctions.GetSafeInteger(Conversion.Val(modGeneralFunctions.GetRegistryValue("PlaybarLeft", this.RegistryUserSubKey())));
				m_lngPlaybarSize = modGeneralFunctions.GetSafeInteger(Conversion.Val(modGeneralFunctions.GetRegistryValue("PlaybarSize", this.RegistryUserSubKey())));
				m_lngPlaybarWidth = modGeneralFunctions.GetSafeInteger(Conversion.Val(modGeneralFunctions.GetRegistryValue("PlaybarWidth", this.RegistryUserSubKey())));
				m_lngPlaybarHeight = modGeneralFunctions.GetSafeInteger(Conversion.Val(modGeneralFunctions.GetRegistryValue("PlaybarHeight", this.RegistryUserSubKey())));
				m_lngOutlookbarWidth = modGeneralFunctions.GetSafeInteger(Conversion.Val(modGeneralFunctions.GetRegistryValue("OutlookbarWidth", this.RegistryUserSubKey())));

				m_lngVolume = modGeneralFunctions.GetSafeInteger(Conversion.Val(modGeneralFunctions.GetRegistryValue("Volume", this.RegistryUserSubKey())));
				m_lngSpeed = modGeneralFunctions.GetSafeInteger(Conversion.Val(modGeneralFunctions.GetRegistryValue("Speed", this.RegistryUserSubKey())));
				m_lngMicrophone = modGeneralFunctions.GetSafeInteger(Conversion.Val(modGeneralFunctions.GetRegistryValue("Microphone", this.RegistryUserSubKey())));
				m_lngNormalRewind = modGeneralFunctions.GetSafeInteger(Conversion.Val(modGeneralFunctions.GetRegistryValue("NormalRewind", this.RegistryUserSubKey())));
				m_lngFastRewind = modGeneralFunctions.GetSafeInteger(Conversion.Val(modGeneralFunctions.GetRegistryValue("FastRewind", this.RegistryUserSubKey())));
				m_blnAskForDepartment = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("AskForDepartment", this.RegistryUserSubKey()));
				m_blnAskForJobtype = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("AskForJobtype", this.RegistryUserSubKey()));
				m_strLanguage = modGeneralFunctions.GetRegistryValue("Language", this.RegistryUserSubKey());
				m_strUserName = modGeneralFunctions.GetRegistryValue("UserName", this.RegistryUserSubKey());
				// JobType and Department skip Val and go straight through GetSafeInteger.
				m_lngJobType = modGeneralFunctions.GetSafeInteger(modGeneralFunctions.GetRegistryValue("JobType", this.RegistryUserSubKey()));
				m_lngDepartment = modGeneralFunctions.GetSafeInteger(modGeneralFunctions.GetRegistryValue("Department", this.RegistryUserSubKey()));

				m_strSpeechKitPartnerName = modGeneralFunctions.GetSafeString(modGeneralFunctions.GetRegistryValue("SpeechKitPartnerName", this.RegistryUserSubKey()));
				// Reverses the encryption applied by the setter and by SaveReceivedDataToRegistry.
				m_strSpeechKitPartnerCode = DecryptSpeechKitPartnerCode(modGeneralFunctions.GetSafeString(modGeneralFunctions.GetRegistryValue("SpeechKitPartnerCode", this.RegistryUserSubKey())));

				m_blnConfirmEndJobCommands = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("ConfirmEndJobCommands", this.RegistryUserSubKey()));
				m_blnWindowAlwaysOnTop = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("WindowAlwaysOnTop", this.RegistryUserSubKey()));
				m_blnPreTypeReview = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("PreTypeReview", this.RegistryUserSubKey()));
				m_blnPostTypeReview = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("PostTypeReview", this.RegistryUserSubKey()));
				m_blnAllowedToChangeJobRouting = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("AllowedToChangeJobRouting", this.RegistryUserSubKey()));
				m_blnAllowedAdvancedJobRouting = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("AllowedAdvancedJobRouting", this.RegistryUserSubKey()));
				m_blnAutostartNewJob = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("AutostartNewJob", this.RegistryUserSubKey()));
				m_blnReuseKeyfield = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("ReuseKeyfield", this.RegistryUserSubKey()));
				m_blnJobRecordsAutoRefresh = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("JobRecordsAutoRefresh", this.RegistryUserSubKey()));
				m_lngJobRecordsRefreshInterval = modGeneralFunctions.GetSafeInteger(Conversion.Val(modGeneralFunctions.GetRegistryValue("JobRecordsRefreshInterval", this.RegistryUserSubKey())));
				// A missing value defaults to 7 days; any stored value, including "0", is used as
				// is.
				if (modGeneralFunctions.GetRegistryValue("JobRecordsDownloadDays", this.RegistryUserSubKey()) == "")
				{
					m_lngJobRecordsDownloadDays = 7;
				}
				else
				{
					m_lngJobRecordsDownloadDays = modGeneralFunctions.GetSafeInteger(Conversion.Val(modGeneralFunctions.GetRegistryValue("JobRecordsDownloadDays", this.RegistryUserSubKey())));
				}
				m_blnReadingPaneDisplayed = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("ReadingPaneDisplayed", this.RegistryUserSubKey()));
				m_blnAllowedToChangeJobType = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("AllowedToChangeJobType", this.RegistryUserSubKey()));
				m_blnAllowedToChangeDepartment = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("AllowedToChangeDepartment", this.RegistryUserSubKey()));
				m_blnAllowedToDictate = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("AllowedToDictate", this.RegistryUserSubKey()));
				m_blnAllowedToReview = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("AllowedToReview", this.RegistryUserSubKey()));
				m_blnAllowedToChangePriority = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("AllowedToChangePriority", this.RegistryUserSubKey()));
				m_blnAllowedToChangeJobWhileReviewing = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("AllowedToChangeJobWhileReviewing", this.RegistryUserSubKey()));
				m_blnAllowedToChangePreTypeReviewFlag = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("AllowedToChangePreTypeReviewFlag", this.RegistryUserSubKey()));
				m_blnAllowedToChangePostTypeReviewFlag = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("AllowedToChangePostTypeReviewFlag", this.RegistryUserSubKey()));
				m_blnAllowedToDoJobStatusEnquiry = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("AllowedToDoJobStatusEnquiry", this.RegistryUserSubKey()));
				m_blnAllowedToChangeJobStatus = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("AllowedToChangeJobStatus", this.RegistryUserSubKey()));
				m_blnAllowedToEditSecurityCode = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("AllowedToEditSecurityCode", this.RegistryUserSubKey()));
				// Read raw here; a 0 is turned into 1 at the end of the load.
				m_lngNextJobNumber = modGeneralFunctions.GetSafeInteger(modGeneralFunctions.GetRegistryValue("NextJobNumber", this.RegistryUserSubKey()));
				// Per-user values replace the General-key defaults read earlier, but only when
				// they are present.
				strTemp = modGeneralFunctions.GetRegistryValue("NotAllowedToSkipUserField", this.RegistryUserSubKey());
				if (!string.IsNullOrEmpty(strTemp) && strTemp != "")
				{
					m_blnNotAllowedToSkipUserField = modGeneralFunctions.GetSafeBoolean(strTemp);
				}
				strTemp = modGeneralFunctions.GetRegistryValue("AllowLessDataInUserField", this.RegistryUserSubKey());
				if (!string.IsNullOrEmpty(strTemp) && strTemp != "")
				{
					m_blnAllowLessDataInUserField = modGeneralFunctions.GetSafeBoolean(strTemp);
				}
				strTemp = modGeneralFunctions.GetRegistryValue("ShowErrorIfUserFieldSkipped", this.RegistryUserSubKey());
				if (!string.IsNullOrEmpty(strTemp) && strTemp != "")
				{
					m_blnShowErrorIfUserFieldSkipped = modGeneralFunctions.GetSafeBoolean(strTemp);
				}

				// A positive m_lngTimeout is written as InactivityMins before the value is read
				// back, so it takes precedence over the stored one.
				if (m_lngTimeout > 0)
				{
					modGeneralFunctions.WriteRegistryValue(m_lngTimeout, "InactivityMins", this.RegistryUserSubKey(), true);
				}
				m_lngInactivityMins = modGeneralFunctions.GetSafeInteger(Conversion.Val(modGeneralFunctions.GetRegistryValue("InactivityMins", this.RegistryUserSubKey())));

				m_blnUseLocalSREngine = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("UseLocalSREngine", this.RegistryUserSubKey()));
				m_strSREngine = modGeneralFunctions.GetRegistryValue("SREngine", this.RegistryUserSubKey());
				m_strSRUserId = modGeneralFunctions.GetRegistryValue("SRUserId", this.RegistryUserSubKey());
				m_strSRContext = modGeneralFunctions.GetRegistryValue("SRContext", this.RegistryUserSubKey());
				// The version strings come from the shared General key, not the user subkey.
				m_strSpeechMagicVersion = modGeneralFunctions.GetRegistryValue("SpeechMagicVersion", "SOFTWARE\\DrabeTia\\General");
				m_strDragonVersion = modGeneralFunctions.GetRegistryValue("DragonVersion", "SOFTWARE\\DrabeTia\\General");

				m_lngForegroundRecognition = modGeneralFunctions.GetSafeInteger(Conversion.Val(modGeneralFunctions.GetRegistryValue("SRForegroundRecognition", this.RegistryUserSubKey())));
				m_blnServerRecognition = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("SRServerRecognition", this.RegistryUserSubKey()));
				m_blnSelfCorrection = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("SRSelfCorrection", this.RegistryUserSubKey()));

				// TypistId is not persisted and starts empty on every load.
				m_strTypistId = "";

				// The final user directory is rebuilt from achWD, adding the facility subfolder
				// unless the stored name is "DrabeTia" in any case. Both branches give the result
				// to the internet client as its FilePath.
				if (modGeneralFunctions.GetRegistryValue("FacilityName", this.RegistryUserSubKey()).ToUpper() != "DRABETIA")
				{
					m_strFacilityName = modGeneralFunctions.GetRegistryValue("FacilityName", this.RegistryUserSubKey());
					m_strUserWorkingDirectory = achWD + m_strFacilityName + "\\";
					modGeneralFunctions.MakeDirs(Strings.Left(m_strUserWorkingDirectory, m_strUserWorkingDirectory.Length - 1));
					m_objWsInternet.FilePath = m_strUserWorkingDirectory;
				}
				else
				{
					m_strUserWorkingDirectory = achWD;
					m_objWsInternet.FilePath = m_strUserWorkingDirectory;
				}
				m_strImportURL = modGeneralFunctions.GetRegistryValue("ImportURL", this.RegistryUserSubKey());
				m_strAltTypist = modGeneralFunctions.GetRegistryValue("AltTypist", this.RegistryUserSubKey());
				m_strPrefTypist = modGeneralFunctions.GetRegistryValue("PrefTypist", this.RegistryUserSubKey());

				m_blnAllowedToImportJobs = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetRegistryValue("AllowedToImportJobs", this.RegistryUserSubKey()));

				m_strSRLanguage = modGeneralFunctions.GetRegistryValue("SRLanguage", this.RegistryUserSubKey());
				m_strSRLanguage2 = modGeneralFunctions.GetRegistryValue("SRLanguage2", this.RegistryUserSubKey());

				m_strFacilityUsername = modGeneralFunctions.GetRegistryValue("FacilityUsername", this.RegistryUserSubKey());
				m_strDMPEUserId = modGeneralFunctions.GetRegistryValue("DMPEUserId", this.RegistryUserSubKey());
				m_strDMPEPassword = modGeneralFunctions.GetRegistryValue("DMPEPassword", this.RegistryUserSubKey());
				// Stored encrypted by SaveReceivedDataToRegistry with the same passphrase; only a
				// non-empty value is decrypted.
				if (!string.IsNullOrEmpty(m_strDMPEPassword))
				{
					RijndaelEnhanced objRijndaelEnhanced = new RijndaelEnhanced(BaseKey + "_DrabeTia_");
					m_strDMPEPassword = objRijndaelEnhanced.Decrypt(m_strDMPEPassword);
				}

				// Resources are reloaded in the user's language. SettingsLoaded is set last, so an
				// earlier return leaves it as it was.
				m_objResource.LoadLanguage(m_strLanguage);
				if (m_lngNextJobNumber == 0)
				{
					m_lngNextJobNumber = 1;
				}
				SettingsLoaded = true;
				functionReturnValue = true;
				return functionReturnValue;
			}
			catch (Exception e)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Debug("clswsiAuthorSettings.LoadSettings error=" + e);
				return functionReturnValue;
			}
		}
		#endregion

		#region Options
		public void Options()
		{
			//Obsolete
		}
		#endregion

		#region SecuritySettings
		/// <summary>
		/// Clears NewSecurityCode, then shows the security dialog modally with this object as its
		/// settings; the using block disposes the dialog.
		/// </summary>
		public void SecuritySettings()
		{
			this.NewSecurityCode = "";
			using (var f = new SecurityDialog())
			{
				f.HideInternetSecurityTab = this.HideInternetSecurityTab;
				// LoadLanguageStrings takes a Form by ref, and a ref argument must be a variable
				// of exactly that type, so the dialog is passed through a Form variable.
				System.Windows.Forms.Form tempForm = f;
				modGeneralFunctions.LoadLanguageStrings(ref tempForm);
				f.UserSettings = this;
				f.ShowDialog();
			}
		}
		#endregion

		#region IsSRJobType
		/// <summary>
		/// Enumerates entries under the user's SRJobTypes subkey for indexes 0 to 2048. It stops at
		/// the first failed enumeration or empty name, and returns true when an entry equals vData
		/// exactly, with case counted.
		/// </summary>
		public bool IsSRJobType(string vData)
		{
			bool functionReturnValue = false;
			//extended so that only Speech-recognizable jobtypes
			//are asked to be transcribed by SR (as long as the
			//preference is set).

			string strValue = string.Empty;
			string strData = string.Empty;
			string strJobTypeKeyName = RegistryUserSubKey() + "\\SRJobTypes";

			for (int i = 0; i <= 2048; i++)
			{
				if (modGeneralFunctions.EnumRegistryValues(strJobTypeKeyName, i, ref strData, ref strValue) == false || strData == "")
				{
					break;
				}
				if (strData == vData)
				{
					functionReturnValue = true;
					break;
				}
			}

			return functionReturnValue;
		}
		#endregion

		#region FindSpeechMagicVersion
		private string FindSpeechMagicVersion()
		{
			//Returns the major version of the installed SpeechMagic SDK,
			//or "0" when it cannot be found.
			string strVersion = "0";
			string strRegistryVersion = modGeneralFunctions.GetRegistryValue("Version", "SOFTWARE\\Philips Speech\\SpeechMagic");
			if (string.IsNullOrEmpty(strRegistryVersion))
			{
				return strVersion;
			}

			strVersion = strRegistryVersion;
			// Keeps everything before the first dot, so "7.1.2" gives "7"; a version with no dot
			// is returned whole.
			int lngPos = strRegistryVersion.IndexOf('.');
			if (lngPos >= 0)
			{
				strVersion = Strings.Left(strRegistryVersion, lngPos);
			}
			return strVersion;
		}
		#endregion

		#region FindDragonVersion
		private string FindDragonVersion()
		{
			//Looks through the registry entries left by the different
			//Dragon installations and returns the major version found.
			string strVersion = "0";
			string strSubKey = string.Empty;
			string strValueName = string.Empty;
			string strValueData = string.Empty;
			string strActivationKey = string.Empty;
			string strProdCode = string.Empty;
			string strKeyVersion = string.Empty;
			string strKeyName = string.Empty;
			int lngPos = 0;
			int lngIndex = 0;

			// First root: subkeys that start with an 18-character prefix followed by a character
			// GetSafeInteger reads as positive. The text after the prefix, up to the first dot,
			// becomes the version and the loop stops. A match without a dot is kept but scanning
			// continues.
			strKeyName = "SOFTWARE\\Dragon Systems";
			lngIndex = 0;
			while (true)
			{
				strSubKey = modGeneralFunctions.EnumRegistryKeys(strKeyName, lngIndex);
				if (strSubKey == "")
				{
					break;
				}
				if (strSubKey.Length > 18 && Strings.Left(strSubKey, 18) == "NaturallySpeaking " && modGeneralFunctions.GetSafeInteger(Strings.Mid(strSubKey, 19, 1)) > 0)
				{
					strVersion = Strings.Right(strSubKey, strSubKey.Length - 18);
					lngPos = strVersion.IndexOf('.');
					if (lngPos >= 0)
					{
						strVersion = Strings.Left(strVersion, lngPos);
						break;
					}
				}
				lngIndex++;
			}

			// Second root: value names with a 25-character prefix, handled the same way. This loop
			// runs even when the first one found a version, and may overwrite it.
			strKeyName = "SOFTWARE\\ScanSoft";
			lngIndex = 0;
			while (true)
			{
				if (modGeneralFunctions.EnumRegistryValues(strKeyName, lngIndex, ref strValueName, ref strValueData) == false)
				{
					break;
				}
				if (strValueName.Length > 25 && Strings.Left(strValueName, 25) == "Dragon NaturallySpeaking ")
				{
					strVersion = Strings.Right(strValueName, strValueName.Length - 25);
					lngPos = strVersion.IndexOf('.');
					if (lngPos >= 0)
					{
						strVersion = Strings.Left(strVersion, lngPos);
						break;
					}
				}
				lngIndex++;
			}

			// Third root: subkeys with a 17-character prefix. The trimmed remainder, up to the
			// first dot, replaces the current version only when it is numerically larger; current
			// "9" and remainder "10" give "10".
			strKeyName = "SOFTWARE\\Nuance";
			lngIndex = 0;
			while (true)
			{
				strSubKey = modGeneralFunctions.EnumRegistryKeys(strKeyName, lngIndex);
				if (strSubKey == "")
				{
					if (strVersion != "")
					{
						// Once enumeration ends, the version replaces the digit in the activation
						// key template. A ProdCode that exists and doesn't start with "A" (in any
						// case) clears the version to empty.
						strActivationKey = Strings.Replace("SOFTWARE\\Nuance\\NaturallySpeaking8\\Activation", "8", strVersion, 1, -1, CompareMethod.Binary);
						strProdCode = modGeneralFunctions.GetLocalMachineRegistryValue("ProdCode", strActivationKey);
						if (strProdCode != "" && Strings.Left(strProdCode, 1).ToUpper() != "A")
						{
							strVersion = "";
						}
					}
					break;
				}
				if (strSubKey.Length > 17 && Strings.Left(strSubKey, 17) == "NaturallySpeaking")
				{
					strKeyVersion = Strings.Right(strSubKey, strSubKey.Length - 17).Trim();
					lngPos = strKeyVersion.IndexOf('.');
					if (lngPos >= 0)
					{
						strKeyVersion = Strings.Left(strKeyVersion, lngPos);
					}
					if (Conversion.Val(strKeyVersion) > Conversion.Val(strVersion))
					{
						strVersion = strKeyVersion;
					}
				}
				lngIndex++;
			}

			// A non-empty, non-zero version ends the search. Otherwise a fourth root repeats the
			// subkey scan and activation check, and whatever remains is returned, which may be "0"
			// or empty.
			if (strVersion != "" && strVersion != "0")
			{
				return strVersion;
			}

			strKeyName = "SOFTWARE\\ScanSoft";
			lngIndex = 0;
			while (true)
			{
				strSubKey = modGeneralFunctions.EnumRegistryKeys(strKeyName, lngIndex);
				if (strSubKey == "")
				{
					if (strVersion != "")
					{
						strActivationKey = Strings.Replace("SOFTWARE\\ScanSoft\\NaturallySpeaking8\\Activation", "8", strVersion, 1, -1, CompareMethod.Binary);
						strProdCode = modGeneralFunctions.GetLocalMachineRegistryValue("ProdCode", strActivationKey);
						if (strProdCode != "" && Strings.Left(strProdCode, 1).ToUpper() != "A")
						{
							strVersion = "";
						}
					}
					break;
				}
				if (strSubKey.Length > 17 && Strings.Left(strSubKey, 17) == "NaturallySpeaking")
				{
					strKeyVersion = Strings.Right(strSubKey, strSubKey.Length - 17).Trim();
					lngPos = strKeyVersion.IndexOf('.');
					if (lngPos >= 0)
					{
						strKeyVersion = Strings.Left(strKeyVersion, lngPos);
					}
					if (Conversion.Val(strKeyVersion) > Conversion.Val(strVersion))
					{
						strVersion = strKeyVersion;
					}
				}
				lngIndex++;
			}

			return strVersion;
		}
		#endregion

		#region SaveReceivedDataToRegistry
		/// <summary>
		/// Treats the login result as an ADODB recordset and copies its current row into the
		/// registry. When no Author user type is stored yet, a full profile with defaults is
		/// written; otherwise only server-controlled fields are refreshed. Optional fields sit in
		/// empty catch blocks, so a missing column skips that value, while required fields throw to
		/// the caller. The password policy fields at the end are set for both branches.
		/// </summary>
		private void SaveReceivedDataToRegistry(object recordset)
		{
			DrabeTia.Libraries.Diagnostics.Logger.Debug("clswsiAuthorSettings.SaveReceivedDataToRegistry");
			string achFilename = string.Empty;
			int lngDMVersion = 0;
			string strTemp = string.Empty;
	
		
			var logondata = (ADODB.Recordset)recordset;
	
			// With no user id yet (the NTAuthenticate path), the id and security code come from
			// A_ID and A_SECCODE. Null fields become "" and therefore id 0.
			if (m_lngUserId == 0)
			{
				m_lngUserId = modGeneralFunctions.GetSafeInteger(Conversion.Val(modGeneralFunctions.GetSafeString(logondata.Fields["A_ID"].Value?.ToString() ?? "")));
				m_strSecurityCode = modGeneralFunctions.GetSafeString(logondata.Fields["A_SECCODE"].Value?.ToString() ?? "");
			}
			UserId = m_lngUserId;
	
			// First-registration branch: every per-user value, including local preferences, is
			// seeded from the server or from a fixed default.
			if (modGeneralFunctions.GetRegistryValue("UserType", this.RegistryUserSubKey()) != "Author")
			{
				DrabeTia.Libraries.Diagnostics.Logger.Debug("clswsiAuthorSettings.SaveReceivedDataToRegistry create new author registry settings NEVER CALLED");
				modGeneralFunctions.WriteRegistryValue("Author", "UserType", this.RegistryUserSubKey(), true);
				// The security code is stored encrypted; LoadSettings decrypts it and compares it
				// with the code the user typed.
				modGeneralFunctions.WriteRegistryValue(Encryption.EncryptPassword(modGeneralFunctions.GetSafeString(logondata.Fields["A_SECCODE"].Value.ToString())), "SecurityCode", this.RegistryUserSubKey(), true);
				// Salutation, first name and surname are joined with single spaces; Trim applies
				// only to the surname.
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_SALUTAT"].Value) + " " + modGeneralFunctions.GetSafeString(logondata.Fields["A_FNAME"].Value) + " " + modGeneralFunctions.GetSafeString(logondata.Fields["A_SURNAME"].Value).Trim(),
					"UserName", this.RegistryUserSubKey(), true);
				// Internet credentials start empty for a new profile, so LoadSettings skips
				// decryption for them.
				modGeneralFunctions.WriteRegistryValue("", "InternetUserName", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue("", "InternetPassword", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_VOLUME"].Value), "Volume", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_SPEED"].Value), "Speed", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue("5", "Microphone", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_NREWIND"].Value), "NormalRewind", this.RegistryUserSubKey(), true);
				// Keeps fast rewind strictly above normal rewind; the worked example is on the
				// FastRewind property.
				if (Conversion.Val(modGeneralFunctions.GetSafeString(logondata.Fields["A_FREWIND"].Value)) <= Conversion.Val(modGeneralFunctions.GetSafeString(logondata.Fields["A_NREWIND"].Value)))
				{
					modGeneralFunctions.WriteRegistryValue((Conversion.Val(modGeneralFunctions.GetSafeString(logondata.Fields["A_NREWIND"].Value)) + 1).ToString(),
						"FastRewind", this.RegistryUserSubKey(), true);
				}
				else
				{
					modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(modGeneralFunctions.GetSafeString(logondata.Fields["A_FREWIND"].Value)), "FastRewind", this.RegistryUserSubKey(), true);
				}
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_JOBTYPE"].Value), "JobType", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_DEPT"].Value), "Department", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_PRREVIEW"].Value), "PreTypeReview", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_POREVIEW"].Value), "PostTypeReview", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_CJTYPE"].Value), "AllowedToChangeJobType", this.RegistryUserSubKey(), true);

				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["SpeechKitPartnerName"].Value), "SpeechKitPartnerName", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(EncryptSpeechKitPartnerCode(modGeneralFunctions.GetSafeString(logondata.Fields["SpeechKitPartnerCode"].Value)), "SpeechKitPartnerCode", this.RegistryUserSubKey(), true);

				lngDMVersion = modGeneralFunctions.GetSafeInteger(Conversion.Val(modGeneralFunctions.GetRegistryValue("VirtualChannelAudioQuality", this.RegistryUserSubKey())));

				// A non-zero A_AUDIO always rewrites the audio quality through AudioSetting; for
				// example 6 stores "speex_medium".
				if (lngDMVersion == StringsHelper.ToDoubleSafe("") || (modGeneralFunctions.GetSafeInteger(logondata.Fields["A_AUDIO"].Value) != 0))
				{
					modGeneralFunctions.WriteRegistryValue(AudioSetting(modGeneralFunctions.GetSafeInteger(logondata.Fields["A_AUDIO"].Value)), "VirtualChannelAudioQuality", this.RegistryUserSubKey(), true);
				}

				// Values of A_TALLOC other than 0, 1 and 2 write neither routing flag.
				switch (modGeneralFunctions.GetSafeInteger(logondata.Fields["A_TALLOC"].Value))
				{
					case 0:
						modGeneralFunctions.WriteRegistryValue("False", "AllowedToChangeJobRouting", this.RegistryUserSubKey(), true);
						modGeneralFunctions.WriteRegistryValue("False", "AllowedAdvancedJobRouting", this.RegistryUserSubKey(), true);
						break;
					case 1:
						modGeneralFunctions.WriteRegistryValue("True", "AllowedToChangeJobRouting", this.RegistryUserSubKey(), true);
						modGeneralFunctions.WriteRegistryValue("False", "AllowedAdvancedJobRouting", this.RegistryUserSubKey(), true);
						break;
					case 2:
						modGeneralFunctions.WriteRegistryValue("True", "AllowedToChangeJobRouting", this.RegistryUserSubKey(), true);
						modGeneralFunctions.WriteRegistryValue("True", "AllowedAdvancedJobRouting", this.RegistryUserSubKey(), true);
						break;
				}

				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_CJDEPT"].Value), "AllowedToChangeDepartment", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_DICTATE"].Value), "AllowedToDictate", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_REVIEW"].Value), "AllowedToReview", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_CPRIOR"].Value), "AllowedToChangePriority", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_CREVIEW"].Value), "AllowedToChangeJobWhileReviewing", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_CRVWPR"].Value), "AllowedToChangePreTypeReviewFlag", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_CRVWPO"].Value), "AllowedToChangePostTypeReviewFlag", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_ENQUIRE"].Value), "AllowedToDoJobStatusEnquiry", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_CSTATUS"].Value), "AllowedToChangeJobStatus", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_CSECCODE"].Value), "AllowedToEditSecurityCode", this.RegistryUserSubKey(), true);

				// Known English language names become two-letter codes; any other text, including
				// an existing code, is stored unchanged.
				strTemp = modGeneralFunctions.GetSafeString(logondata.Fields["A_LANGUAGE"].Value);
				switch (strTemp)
				{
					case "Spanish":
						strTemp = "es";
						break;
					case "French":
						strTemp = "fr";
						break;
					case "German":
						strTemp = "de";
						break;
					case "English":
						strTemp = "en";
						break;
					case "Dutch":
						strTemp = "nl";
						break;
					case "Danish":
						strTemp = "da";
						break;
					case "Swedish":
						strTemp = "sv";
						break;
					case "Italian":
						strTemp = "it";
						break;
				}
				modGeneralFunctions.WriteRegistryValue(strTemp, "Language", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue("False", "AskForDepartment", this.RegistryUserSubKey());
				// The job type prompt is turned off only when the executable name is "wsAuthor" in
				// any case.
				if (m_strExeName.ToUpper() == "WSAUTHOR")
				{
					modGeneralFunctions.WriteRegistryValue("False", "AskForJobtype", this.RegistryUserSubKey());
				}
				else
				{
					modGeneralFunctions.WriteRegistryValue("True", "AskForJobtype", this.RegistryUserSubKey());

				}
				modGeneralFunctions.WriteRegistryValue("True", "ConfirmEndJobCommands", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue("False", "WindowAlwaysOnTop", this.RegistryUserSubKey(), true);

				// A new profile's job numbering starts at 1.
				modGeneralFunctions.WriteRegistryValue("1", "NextJobNumber", this.RegistryUserSubKey());

				modGeneralFunctions.WriteRegistryValue("False", "UseLocalSREngine", this.RegistryUserSubKey(), true);
				//set hardware settings
				modGeneralFunctions.CopyHardwareSettings(true, this.RegistryUserSubKey());

				// The facility name is the last path segment of the "filename" field, cut before
				// its first dot. Reversing the string, cutting at the first backslash and
				// reversing back isolates that segment, so "D:\Data\Clinic.mdb" gives "Clinic". If
				// the backslash or the dot is missing, IndexOf gives -1 and Strings.Left throws.
				char[] ca = null;
				char[] achTmpS_Renamed = null;
				//Get Facility Name
				ca = modGeneralFunctions.GetSafeString(logondata.Fields["filename"].Value).ToCharArray();
				System.Array.Reverse(ca);
				achFilename = new string(ca);
				achTmpS_Renamed = Strings.Left(achFilename, achFilename.IndexOf('\\')).ToCharArray();
				System.Array.Reverse(achTmpS_Renamed);
				achFilename = new string(achTmpS_Renamed);
				achFilename = Strings.Left(achFilename, achFilename.IndexOf('.'));

				modGeneralFunctions.WriteRegistryValue(achFilename, "FacilityName", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_MOBILE"].Value?.ToString() ?? ""), "Mobile", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_EMAIL"].Value?.ToString() ?? ""), "Email", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_ALT_TYPIST"].Value?.ToString() ?? ""), "AltTypist", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_PREF_TYPIST"].Value?.ToString() ?? ""), "PrefTypist", this.RegistryUserSubKey(), true);

				// Only the exact string "1" grants job import; anything else stores "False".
				if (modGeneralFunctions.GetSafeString(logondata.Fields["A_JIMPORT"].Value) == "1")
				{
					modGeneralFunctions.WriteRegistryValue("True", "AllowedToImportJobs", this.RegistryUserSubKey(), true);
				}
				else
				{
					modGeneralFunctions.WriteRegistryValue("False", "AllowedToImportJobs", this.RegistryUserSubKey(), true);
				}

				// The SR, facility-user and DMPE fields are optional columns, each guarded
				// separately so one missing field doesn't skip the rest.
				try
				{
					modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_SRLANGUAGE"].Value) ?? "", "SRLanguage", this.RegistryUserSubKey(), true);
				}
				catch
				{
				}
				try
				{
					modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_SRLANGUAGE2"].Value) ?? "", "SRLanguage2", this.RegistryUserSubKey(), true);
				}
				catch
				{
				}
				try
				{
					modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["FU_USERNAME"].Value) ?? "", "FacilityUsername", this.RegistryUserSubKey(), true);
				}
				catch
				{
				}
				try
				{
					modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_DMPEUSERID"].Value) ?? "", "DMPEUserId", this.RegistryUserSubKey(), true);
				}
				catch
				{
				}
				try
				{
					// An empty server password stores an empty value; otherwise it is encrypted
					// with the same passphrase that LoadSettings uses to decrypt it.
					if (string.IsNullOrEmpty(modGeneralFunctions.GetSafeString(logondata.Fields["A_DMPEPASSWORD"].Value)))
					{
						modGeneralFunctions.WriteRegistryValue("", "DMPEPassword", this.RegistryUserSubKey(), true);
					}
					else
					{
						RijndaelEnhanced objRijndaelEnhanced = new RijndaelEnhanced(BaseKey + "_DrabeTia_");
						modGeneralFunctions.WriteRegistryValue(objRijndaelEnhanced.Encrypt(modGeneralFunctions.GetSafeString(logondata.Fields["A_DMPEPASSWORD"].Value)) ?? "", "DMPEPassword", this.RegistryUserSubKey(), true);
					}
				}
				catch
				{
				}
			}
			else
			{
				// Existing-profile branch: refreshes the code, name, job type, department,
				// permissions, facility, contact and SR data. Volume, speed, rewinds, language,
				// the ask flags, NextJobNumber and WindowAlwaysOnTop stay as the user left them.
				modGeneralFunctions.WriteRegistryValue(Encryption.EncryptPassword(modGeneralFunctions.GetSafeString(logondata.Fields["A_SECCODE"].Value.ToString())), "SecurityCode", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_SALUTAT"].Value) + " " + modGeneralFunctions.GetSafeString(logondata.Fields["A_FNAME"].Value) + " " + modGeneralFunctions.GetSafeString(logondata.Fields["A_SURNAME"].Value).Trim(),
					"UserName", this.RegistryUserSubKey(), true);

				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_JOBTYPE"].Value), "JobType", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_DEPT"].Value), "Department", this.RegistryUserSubKey(), true);

				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_CJTYPE"].Value), "AllowedToChangeJobType", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["SpeechKitPartnerName"].Value), "SpeechKitPartnerName", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(EncryptSpeechKitPartnerCode(modGeneralFunctions.GetSafeString(logondata.Fields["SpeechKitPartnerCode"].Value)), "SpeechKitPartnerCode", this.RegistryUserSubKey(), true);

				// AudioQualityCheck
				lngDMVersion = modGeneralFunctions.GetSafeInteger(modGeneralFunctions.GetRegistryValue("VirtualChannelAudioQuality", this.RegistryUserSubKey()));

				if (lngDMVersion == StringsHelper.ToDoubleSafe("") || (modGeneralFunctions.GetSafeInteger(logondata.Fields["A_AUDIO"].Value) != 0))
				{
					modGeneralFunctions.WriteRegistryValue(AudioSetting(modGeneralFunctions.GetSafeInteger(logondata.Fields["A_AUDIO"].Value)),
						"VirtualChannelAudioQuality", this.RegistryUserSubKey(), true);
				}

				switch (modGeneralFunctions.GetSafeInteger(logondata.Fields["A_TALLOC"].Value))
				{
					case 0:
						modGeneralFunctions.WriteRegistryValue("False", "AllowedToChangeJobRouting", this.RegistryUserSubKey(), true);
						modGeneralFunctions.WriteRegistryValue("False", "AllowedAdvancedJobRouting", this.RegistryUserSubKey(), true);
						break;
					case 1:
						modGeneralFunctions.WriteRegistryValue("True", "AllowedToChangeJobRouting", this.RegistryUserSubKey(), true);
						modGeneralFunctions.WriteRegistryValue("False", "AllowedAdvancedJobRouting", this.RegistryUserSubKey(), true);
						break;
					case 2:
						modGeneralFunctions.WriteRegistryValue("True", "AllowedToChangeJobRouting", this.RegistryUserSubKey(), true);
						modGeneralFunctions.WriteRegistryValue("True", "AllowedAdvancedJobRouting", this.RegistryUserSubKey(), true);
						break;
				}

				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_CJDEPT"].Value), "AllowedToChangeDepartment", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_PRREVIEW"].Value), "PreTypeReview", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_POREVIEW"].Value), "PostTypeReview", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_DICTATE"].Value), "AllowedToDictate", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_REVIEW"].Value), "AllowedToReview", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_CPRIOR"].Value), "AllowedToChangePriority", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_CREVIEW"].Value), "AllowedToChangeJobWhileReviewing", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_CRVWPR"].Value), "AllowedToChangePreTypeReviewFlag", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_CRVWPO"].Value), "AllowedToChangePostTypeReviewFlag", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_ENQUIRE"].Value), "AllowedToDoJobStatusEnquiry", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_CSTATUS"].Value), "AllowedToChangeJobStatus", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_CSECCODE"].Value), "AllowedToEditSecurityCode", this.RegistryUserSubKey(), true);

				// Hardware settings are copied only when the profile has no Device1 input entry,
				// so existing device choices survive.
				if (modGeneralFunctions.GetRegistryValue("Device1", this.RegistryUserSubKey() + "\\Hardware\\Input") == "")
				{
					modGeneralFunctions.CopyHardwareSettings(true, this.RegistryUserSubKey());
				}

				char[] achTmpA = null;
				char[] achTmpA1 = null;
				//Get Facility Name
				achTmpA = modGeneralFunctions.GetSafeString(logondata.Fields["filename"].Value).ToCharArray();
				System.Array.Reverse(achTmpA);
				achFilename = new string(achTmpA);
				achTmpA1 = Strings.Left(achFilename, achFilename.IndexOf('\\')).ToCharArray();
				System.Array.Reverse(achTmpA1);
				achFilename = new string(achTmpA1);
				achFilename = Strings.Left(achFilename, achFilename.IndexOf('.'));
				modGeneralFunctions.WriteRegistryValue(achFilename, "FacilityName", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_MOBILE"].Value?.ToString() ?? ""), "Mobile", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_EMAIL"].Value?.ToString() ?? ""), "Email", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_ALT_TYPIST"].Value?.ToString() ?? ""), "AltTypist", this.RegistryUserSubKey(), true);
				modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_PREF_TYPIST"].Value?.ToString() ?? ""), "PrefTypist", this.RegistryUserSubKey(), true);

				if (modGeneralFunctions.GetSafeString(logondata.Fields["A_JIMPORT"].Value) == "1")
				{
					modGeneralFunctions.WriteRegistryValue("True", "AllowedToImportJobs", this.RegistryUserSubKey(), true);
				}
				else
				{
					modGeneralFunctions.WriteRegistryValue("False", "AllowedToImportJobs", this.RegistryUserSubKey(), true);
				}

				try
				{
					modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_SRLANGUAGE"].Value?.ToString() ?? ""), "SRLanguage", this.RegistryUserSubKey(), true);
				}
				catch
				{
				}
				try
				{
					modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_SRLANGUAGE2"].Value) ?? "", "SRLanguage2", this.RegistryUserSubKey(), true);
				}
				catch
				{
				}
				try
				{
					modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["FU_USERNAME"].Value) ?? "", "FacilityUsername", this.RegistryUserSubKey(), true);
				}
				catch
				{
				}
				try
				{
					modGeneralFunctions.WriteRegistryValue(modGeneralFunctions.GetSafeString(logondata.Fields["A_DMPEUSERID"].Value) ?? "", "DMPEUserId", this.RegistryUserSubKey(), true);
				}
				catch
				{
				}
				try
				{
					if (string.IsNullOrEmpty(modGeneralFunctions.GetSafeString(logondata.Fields["A_DMPEPASSWORD"].Value)))
					{
						modGeneralFunctions.WriteRegistryValue("", "DMPEPassword", this.RegistryUserSubKey(), true);
					}
					else
					{
						RijndaelEnhanced objRijndaelEnhanced = new RijndaelEnhanced(BaseKey + "_DrabeTia_");
						modGeneralFunctions.WriteRegistryValue(objRijndaelEnhanced.Encrypt(modGeneralFunctions.GetSafeString(logondata.Fields["A_DMPEPASSWORD"].Value)) ?? "", "DMPEPassword", this.RegistryUserSubKey(), true);
					}
				}
				catch
				{
				}
			}

			// These values go to in-memory properties only, for both branches. Dates pass through
			// GetSafeDate and counts through GetSafeInteger.
			ConnectionLogin = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetSafeString(logondata.Fields["SS_CONLOGIN"].Value));
			ChangedSecurity = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetSafeString(logondata.Fields["A_CHANGEDSEC"].Value));
			
			LastSecurityChange = modGeneralFunctions.GetSafeDate(logondata.Fields["A_LSECCHANGE"].Value);
			DatabaseTime = modGeneralFunctions.GetSafeDate(logondata.Fields["ServerTime"].Value);
			SecurityExpiry = modGeneralFunctions.GetSafeInteger(logondata.Fields["SS_SECEXPIRY"].Value);
			LockOutMinutes = modGeneralFunctions.GetSafeInteger(logondata.Fields["SS_LOCKOUTMINS"].Value);
			MustTypeSecurity = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetSafeString(logondata.Fields["SS_MUSTTYPESEC"].Value));
			ComplexSecurity = modGeneralFunctions.GetSafeBoolean(modGeneralFunctions.GetSafeString(logondata.Fields["SS_COMPLEXSEC"].Value));
			MinimumSecurityLength = modGeneralFunctions.GetSafeInteger(logondata.Fields["SS_MINSECLEN"].Value);
			NumberOfFailedLogins = modGeneralFunctions.GetSafeInteger(logondata.Fields["A_FLOGINS"].Value);
			StartLockout = modGeneralFunctions.GetSafeDate(logondata.Fields["A_STARTLOCKOUT"].Value);
			PasswordHistory = modGeneralFunctions.GetSafeInteger(logondata.Fields["SS_RECENTSEC"].Value);
			// Timeout is set here, before LoadSettings reaches its InactivityMins step, because
			// LoadSettings calls this method first.
			Timeout = modGeneralFunctions.GetSafeInteger(logondata.Fields["SS_TIMEOUT"].Value);
			SubmitterAccount = "";
		}
		#endregion

		#region AudioSetting
		/// <summary>
		/// Maps server audio codes 1 to 7 to quality names. Code 0 and any unknown code give
		/// "medium", the same as code 3.
		/// </summary>
		private string AudioSetting(int lngAudio)
		{
			switch (lngAudio)
			{
				case 1:
					return "vox";

				case 2:
					return "low";

				case 3:
					return "medium";

				case 4:
					return "high";

				case 5:
					return "speex_low";

				case 6:
					return "speex_medium";

				case 7:
					return "speex_high";

				default:
					return "medium";
			}
		}
		#endregion

		#region VersionOfAuthor
		/// <summary>
		/// Always returns an empty string.
		/// </summary>
		public string VersionOfAuthor()
		{
			return string.Empty;
		}
		#endregion

		#region Version
		/// <summary>
		/// A fixed client version string that is sent with every Authenticate call.
		/// </summary>
		public string Version()
		{
			return "4.0.0";
		}
		#endregion

		#region LicensedTo
		/// <summary>
		/// Returns the unlicensed text when the General key has no LicensedTo value; otherwise it
		/// returns a prefix followed by the licensee.
		/// </summary>
		public string LicensedTo()
		{
			string strTemp = modGeneralFunctions.GetRegistryValue("LicensedTo", "SOFTWARE\\DrabeTia\\General");
			if (strTemp == "")
			{
				return m_objResource.GetResourceString(188);
			}
			else
			{
				return m_objResource.GetResourceString(189) + " " + strTemp;
			}
		}
		#endregion

		#region SoftwareUpdate
		/// <summary>
		/// Starts the Windows Installer on the author package under the server base URL, with
		/// verbose logging to a file in the temp folder. Nothing here waits for the installer to
		/// finish. When process creation fails, the last Win32 error is thrown as an exception;
		/// LoadSettings' handler then turns it into false.
		/// </summary>
		private bool SoftwareUpdate()
		{
			StringBuilder cmdLine = new StringBuilder("msiexec.exe ");

			string logFile = Path.Combine(Path.GetTempPath(), "wsAuthor.upgrade.log");

			cmdLine.AppendFormat(" /l*v \"{0}\"", logFile);
			// Quotes are removed from the base URL so they can't end the quoted argument early. A
			// query string of the current local time as 14 digits makes every request URL
			// distinct.
			cmdLine.AppendFormat(" /i \"{0}{1}?{2}\"", (DrabeTiaURL ?? string.Empty).Replace("\"", string.Empty), "/Setup/AuthorPlus/Drabetia Author Plus.msi", DateTime.Now.ToString("yyyyMMddHHmmss"));

			Dictation.Core.Windows.ProcessInformation process = new Dictation.Core.Windows.ProcessInformation();
			Dictation.Core.Windows.StartupInfo sInfo = new Dictation.Core.Windows.StartupInfo();
			Dictation.Core.Windows.SecurityAttributes pSec = new Dictation.Core.Windows.SecurityAttributes();
			Dictation.Core.Windows.SecurityAttributes tSec = new Dictation.Core.Windows.SecurityAttributes();
			// The native call expects nLength to hold the structure size, so it is set from
			// Marshal.SizeOf.
			pSec.nLength = Marshal.SizeOf(pSec);
			tSec.nLength = Marshal.SizeOf(tSec);

			if (Dictation.Core.Windows.ProcessManager.CreateProcess(null, cmdLine, pSec, tSec, false, 32, IntPtr.Zero, null, sInfo, process))
			{
				return true;
			}
			else
			{
				throw Marshal.GetExceptionForHR(Marshal.GetHRForLastWin32Error());
			}
		}
		#endregion

		#region cmdCancel
		public void cmdCancel(bool vData)
		{
		}
		#endregion

		#region PopulateInternetObject
		/// <summary>
		/// The user id and password are always copied, even when 0 or empty, as NTAuthenticate
		/// needs. The other fields are copied only when non-empty, so values already on the client
		/// are kept.
		/// </summary>
		private void PopulateInternetObject(int userId, string strSecurityCode)
		{
			m_objWsInternet.WsUserId = userId;
			m_objWsInternet.WsPassword = strSecurityCode;
			if (m_strUserWorkingDirectory.Length > 0)
			{
				m_objWsInternet.FilePath = m_strUserWorkingDirectory;
			}
			if (m_strDrabeTiaURL.Length > 0)
			{
				m_objWsInternet.ServerUrl = m_strDrabeTiaURL;
			}
			if (m_strUploadURL.Length > 0)
			{
				m_objWsInternet.URLPut = m_strUploadURL;
			}
			if (m_strInternetUserName.Length > 0)
			{
				m_objWsInternet.InetUserId = m_strInternetUserName;
			}
			if (m_strInternetPassword.Length > 0)
			{
				m_objWsInternet.InetPassword = m_strInternetPassword;
			}
		}
		#endregion

		#region NTAuthenticate
		/// <summary>
		/// Logs on with user id 0 and an empty code, so the server identifies the user from the
		/// Windows session. On success the recordset supplies the id and code, LastAuthorId is
		/// stored, settings load online, and ADEnabled becomes "1". If no id comes back, the method
		/// falls back to the stored LastAuthorId.
		/// </summary>
		public bool NTAuthenticate()
		{
			DrabeTia.Libraries.Diagnostics.Logger.Debug(" ");
			DrabeTia.Libraries.Diagnostics.Logger.Debug("clswsiAuthorSettings.NTAuthenticate Start");
			var functionReturnValue = default(bool);
			try
			{
				string strDecipher = string.Empty;
				string strADEnabled = string.Empty;
				m_lngUserId = 0;
				m_strSecurityCode = "";
				// Fills the directories, URLs and internet credentials by ref from the registry;
				// when that fails, the method returns false without contacting the server.
				if (modGeneralFunctions.GetGenericRegistryDetails(ref m_strWorkingDirectory, ref m_strUserWorkingDirectory, ref m_strDrabeTiaURL, ref m_strUploadURL, ref m_strInternetUserName, ref m_strInternetPassword, 1) == false)
				{
					DrabeTia.Libraries.Diagnostics.Logger.Debug("clswsiAuthorSettings.NTAuthenticate failed");
					return functionReturnValue;
				}

				PopulateInternetObject(0, "");
				m_lngLastWsInetError = 0;

				DrabeTia.Libraries.Diagnostics.Logger.Debug("clswsiAuthorSettings.NTAuthenticate Authenticate");
				using (var result = this.m_objWsInternet.Authenticate(Drabetia.Dictation.Client.WsClient.clsWsiInternet.WS_RT_SINGLE, Version()))
				{
					if (result.ResultCode != Drabetia.Dictation.Core.Services.ServiceResultCode.Error)
					{
						DrabeTia.Libraries.Diagnostics.Logger.Debug("clswsiAuthorSettings.NTAuthenticate Authenticate.ResultCode=" + result.ResultCode);
						OnLoginRecordsetLoaded(result.ResultValue);
						SaveReceivedDataToRegistry(result.ResultValue);
					}
					m_lngLastWsInetError = result.ErrorCode;

					//check this even if authenticate fails in case it failed because of incorrect version numbers
					string strUserId = string.Empty;
					if (m_lngUserId == 0)
					{
						strUserId = modGeneralFunctions.GetRegistryValue("LastAuthorId", "SOFTWARE\\DrabeTia\\General");
						m_lngUserId = modGeneralFunctions.GetSafeInteger(strUserId);
						// Only errors 400 to 1999 with a stored id lead to an offline load, and
						// only when that user's ADEnabled is "1"; otherwise the method returns
						// false without loading.
						if (m_lngLastWsInetError > 399 && m_lngLastWsInetError < 2000 && strUserId != "")
						{
							//AD user authentication failed because username/pwd is wrong but we found a user id in the registry
							m_strSecurityCode = modGeneralFunctions.GetRegistryValue("SecurityCode", this.RegistryUserSubKey());
							m_strSecurityCode = Encryption.DecryptPassword(m_strSecurityCode, ref strDecipher);
							strADEnabled = modGeneralFunctions.GetRegistryValue("ADEnabled", this.RegistryUserSubKey() ?? "");
							if (strADEnabled == "1")
							{ //This allows Windows-validated users that work at one author installation to work at any other installation without having a security code/user name.
								functionReturnValue = LoadSettings(m_lngUserId, ref m_strSecurityCode, false);
							}
							return functionReturnValue;
						}
						else
						{
							//AD user authentication failed because username/pwd is wrong and there is no matching user in the registry
							if (strUserId != "")
							{
								// Disables AD logon for the stored id, so the next failed Windows
								// logon doesn't load that profile offline.
								modGeneralFunctions.WriteRegistryValue("0", "ADEnabled", "SOFTWARE\\DrabeTia\\Users\\" + StringsHelper.Format(strUserId, "000000"), true);
							}
							DrabeTia.Libraries.Diagnostics.Logger.Debug("clswsiAuthorSettings.NTAuthenticate failed");
							return functionReturnValue;
						}
					}
				}
				UserId = m_lngUserId;
				// The id is stored zero-padded, for example 42 as "000042"; GetSafeInteger reads
				// it back as 42.
				modGeneralFunctions.WriteLocalMachineRegistryValue(StringsHelper.Format(m_lngUserId, "000000"), "LastAuthorId", "SOFTWARE\\DrabeTia\\General", true);
				//AD user authentication succeeded
				functionReturnValue = LoadSettings(m_lngUserId, ref m_strSecurityCode, true);
				
				// ADEnabled is written as "1" even when LoadSettings returned false.
				modGeneralFunctions.WriteRegistryValue("1", "ADEnabled", this.RegistryUserSubKey(), true);
				DrabeTia.Libraries.Diagnostics.Logger.Debug("clswsiAuthorSettings.NTAuthenticate result=" + functionReturnValue);
				return functionReturnValue;
			}
			catch (Exception e)
			{
				DrabeTia.Libraries.Diagnostics.Logger.Debug("clswsiAuthorSettings.NTAuthenticate error=" + e);
				return functionReturnValue;
			}
		}
		#endregion

		#region SendEmail
		/// <summary>
		/// Passes the message straight to the server requests object.
		/// </summary>
		public void SendEmail(string strEmailFrom, string strEmailTo, string strSubject, string strBody, int lngEmailToId, bool blnTypist)
		{
			m_objServerRequests.SendEmail(strEmailFrom, strEmailTo, strSubject, strBody, lngEmailToId, blnTypist);
		}
		#endregion

		#region OnLoginRecordsetLoaded
		/// <summary>
		/// Handlers receive the same recordset that is saved to the registry next; the null check
		/// skips the call when no handler is attached.
		/// </summary>
		private void OnLoginRecordsetLoaded(Drabetia.Dictation.Data.Services.ADODB.SafeRecordset recordset)
		{
			if (LoginRecordsetLoaded != null)
			{
				LoginRecordsetLoaded(this, new RecordsetLoadedEventArgs(recordset));
			}
		}
		#endregion

		#region Additional Public Properties
		/// <summary>
		/// Returns the second SR language (from A_SRLANGUAGE2), not SRLanguage.
		/// </summary>
		public string SpeechKitLanguage
		{
			get { return m_strSRLanguage2; }
		}

		/// <summary>
		/// Loaded from FU_USERNAME by way of the registry.
		/// </summary>
		public string FacilityUsername
		{
			get { return m_strFacilityUsername; }
		}

		public string DMPEUserId
		{
			get { return m_strDMPEUserId; }
		}

		/// <summary>
		/// The plain-text password that LoadSettings decrypted; it is empty when none is stored.
		/// </summary>
		public string DMPEPassword
		{
			get { return m_strDMPEPassword; }
		}
		#endregion
	}
}
