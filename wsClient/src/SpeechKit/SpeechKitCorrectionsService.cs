/*
 * Drives a Nuance SpeechAnywhere session and a VuiController in Correctionist mode over a
 * DevExpress RichEditControl. Settings come from appSettings in the constructor and can be
 * replaced by SpeechKitData. InjectCurrentJob supplies the editor and job, which OpenVuiController
 * needs for its adapter, exporter, topic and language. The expected order is OpenSession, then
 * OpenVuiController, then CloseVuiController, then CloseSession. These calls share the session
 * flag, the controller, the control array and the remembered document id.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Internal;
using Nuance.SpeechAnywhere;
using Nuance.SpeechAnywhere.Custom.Internal;
using Nuance.SpeechAnywhere.Internal;
using DrabeTia.Libraries.Diagnostics;
using Drabetia.Dictation.Client.Core;
using Drabetia.Dictation.Core.Globalization;

namespace DrabeTia.Client.SpeechKit
{
    public class SpeechKitCorrectionsService
    {
        private const string DOCUMENT_KEY         = "Document";
        private const string APPLICATION_NAME     = "Drabetia Client";
        /// <summary>
        /// _userId starts from this constant and is replaced only when the SpeechKitUserId app
        /// setting is non-empty.
        /// </summary>
        private const string TYPIST_USER_ID       = "YOUR_SPEECHKIT_USER_ID";

        private string _userId = TYPIST_USER_ID;

        private bool _isSpeechKitSessionOpen;
        private bool _isExporterRegistered;

        /// <summary>
        /// Accepted topic names, compared exactly and case-sensitively after spaces are removed
        /// from the job's topic.
        /// </summary>
        private readonly string[]   _speechKitTopics = {"Cardiology", "ClinicalAdministration", "Emergency", "GeneralMedicine", "InternalMedicine", "MentalHealth", "Neurology", "ObstetricsAndGynecology", "Oncology", "Orthopaedics", "Pathology", "Pediatrics", "Radiology", "Surgery", "GeneralDictationPro", "LegalPro"};
        /// <summary>
        /// Each row is a label and a culture code. SpeechKitLanguage takes the first row, in this
        /// order, whose label is contained in the source text, and returns its code; for example
        /// "English US" gives "en-us".
        /// </summary>
        private readonly string[,]  _speechKitLanguages = { { "Catalan CA", "ca-es"}, { "Danish DA", "da-dk"}, { "Dutch NL", "nl-nl"}, { "English AU", "en-au"}, { "English CA", "en-ca"}, { "English UK", "en-gb"}
                                                          , { "English US", "en-us"}, { "Finnish FI", "fi-fi"}, { "French CA", "fr-ca"}, { "French FR", "fr-fr"}, { "French CH", "fr-ch"}, { "German DE", "de-de"}
                                                          , { "German CH", "de-ch"}, { "Hungarian HU", "hu-hu"}, { "Italian IT", "it-it"}, { "Norwegian NO", "nb-no"}, { "Portuguese PT", "pt-pt"}, { "Slovenian SL", "sl-si"}
                                                          , { "Spanish ES", "es-es"}, { "Swedish SE", "sv-se"} };

        private RichEditControl             _control;
        private TypistCurrentJob            _currentJob;
        private InternalVuiController       _vuiController;

        /// <summary>
        /// Adapter array handed to the controller, with element 0 as the document field; it is
        /// filled in OpenVuiController and set to null in CloseVuiController.
        /// </summary>
        private object[]                    _controls;
        public bool IsSessionOpen       { get { return _isSpeechKitSessionOpen; } }
        private string                      _organizationToken;
        private string                      _serviceUrl;
        /// <summary>
        /// RequiresSettings looks only at the token and the URL, while IsConfigured also requires a
        /// non-empty user id.
        /// </summary>
        public bool RequiresSettings => string.IsNullOrEmpty(_organizationToken) || string.IsNullOrEmpty(_serviceUrl);
        public bool IsConfigured => !string.IsNullOrEmpty(_organizationToken) && !string.IsNullOrEmpty(_serviceUrl) && !string.IsNullOrEmpty(_userId);

        /// <summary>
        /// Get-only, so it is set just once, in the constructor.
        /// </summary>
        public bool ShowSpeechBar { get;  }

        /// <summary>
        /// Remembered by OpenVuiController so that CloseVuiController can choose which Close
        /// overload to call; it is reset to null after every close.
        /// </summary>
        string _currentSpeechKitDocumentId;

        public SpeechKitCorrectionsService()
        {
	        // The partner setting is only logged as a warning; its value is never stored or used.
	        var partner = ConfigurationManager.AppSettings["SpeechKitPartnerGuid"];

	        if (!string.IsNullOrEmpty(partner))
	        {
		        Logger.Warning("Prohibited overriding _partnerGuid=" + partner);
	        }

	        // Each setting below overrides the field only when it is non-empty, so a missing key
	        // leaves the field null, or the default for _userId.
	        var organization = ConfigurationManager.AppSettings["SpeechKitOrganizationToken"];

	        if (!string.IsNullOrEmpty(organization))
	        {
		        Logger.Debug("Overriding _organizationToken");

		        _organizationToken = organization;
	        }

	        var service = ConfigurationManager.AppSettings["SpeechKitServiceUrl"];

	        if (!string.IsNullOrEmpty(service))
	        {
		        Logger.Debug("Overriding _serviceUrl=" + service);

		        _serviceUrl = service;
	        }

	        var userId = ConfigurationManager.AppSettings["SpeechKitUserId"];

            if (!string.IsNullOrEmpty(userId))
            {
                Logger.Debug("Overriding _userId=" + userId);

                _userId = userId;
            }

            var showSpeechBar = ConfigurationManager.AppSettings["SpeechKitShowSpeechBar"];

            // TryParse accepts "true" or "false" in any letter case; a missing key or any other
            // text gives false.
            if (bool.TryParse(showSpeechBar, out var showSpeechBarResult))
            {
                ShowSpeechBar = showSpeechBarResult;
            }
            else
            {
                ShowSpeechBar = false;
            }
        }

        /// <summary>
        /// Must run before OpenVuiController, which reads _control for the adapter and export
        /// service and _currentJob for the topic and language.
        /// </summary>
        public void InjectCurrentJob(RichEditControl rtSpeechRecognition, TypistCurrentJob currentJob)
        {
            _control = rtSpeechRecognition;
            _currentJob = currentJob;
        }

        public bool OpenSession(string speechKitPartnerName, string speechKitPartnerCode)
        {
	        // A second call returns false and leaves the open session unchanged.
	        if (_isSpeechKitSessionOpen)
	        {
		        Logger.Warning("Tried to open the session twice");

		        return false;
	        }

	        // Fails before any SDK call. A blank service URL is allowed, and it just leaves the
	        // SDK's ServiceURL as it is.
	        if (string.IsNullOrEmpty(_organizationToken))
	        {
				_isSpeechKitSessionOpen = false;
				Logger.Warning("Session requires an organization token for the licensing!");
		        return false;
	        }

	        try
	        {
		        // The error handler is attached before Open so errors raised during Open are
		        // logged too; CloseSession detaches it.
		        SessionInternal.Instance.ForwardErrors = true;
		        Session.SharedSession.ErrorOccurred += srSession_ErrorOccurred;

		        SessionInternal.Instance.SetProperty("InteractiveWorkflow", "true");
		        // bool.ToString yields "True" or "False".
		        SessionInternal.Instance.SetProperty("EnableUI", ShowSpeechBar.ToString());

		        if (!string.IsNullOrWhiteSpace(_serviceUrl))
		        {
			        Session.SharedSession.ServiceURL = _serviceUrl;
		        }

		        Logger.Info("OpenSession userId=" + _userId +
		                    ", organizationToken=****" +
		                    ", applicationName=" + APPLICATION_NAME +
		                    ", speechKitPartnerName=" + speechKitPartnerName +
		                    ", documentMode=Correctionist"
		        );

		        // The partner code goes to Open, while the partner name is only logged.
		        Session.SharedSession.Open(_userId, _organizationToken, speechKitPartnerCode, APPLICATION_NAME, DocumentMode.Correctionist);

		        // The flag is set only after Open returns without throwing.
		        _isSpeechKitSessionOpen = true;
	        }
	        catch (Exception ex)
	        {
		        _isSpeechKitSessionOpen = false;

				Logger.Error("Error opening the session", ex);

		        return false;
	        }

	        Logger.Debug("Session open");

            return true;
        }

        public void CloseSession()
        {
            Logger.Debug("Closing the session");

            try
            {
                // If Close throws, the handler is already detached but the session flag stays
                // true.
                Session.SharedSession.ErrorOccurred -= srSession_ErrorOccurred;

                Session.SharedSession.Close();

                _isSpeechKitSessionOpen = false;

                Logger.Debug("Closed the session");
            }
            catch (Exception ex)
            {
                Logger.Error("Error closing the session", ex);
            }
        }

        public void OpenVuiController(string speechKitDocumentId)
        {
	        // Returns silently, so no controller exists afterwards and later calls that use
	        // _vuiController must handle null.
	        if (!IsSessionOpen)
	        {
				Logger.Debug("Attempted to open the vuicontroller without a session");
		        return;
	        }

	        try
	        {
		        Logger.Debug("speechKitDocumentId=" + speechKitDocumentId);

		        _vuiController = new InternalVuiController();

		        _controls = GetSpeechKitControls();

		        Logger.Debug($"controls.Count={_controls.Length}");

		        // Language and topic are set with synchronize false, so Synchronize is not called
		        // before the controls are opened below.
		        SetSpeechKitLanguage(false);

		        Logger.Debug("vuiController.Language=" + _vuiController.Language);

		        SetSpeechKitTopic(false);

		        // The raw-text exporter is registered once per service instance, and later opens
		        // skip this step.
		        if (!_isExporterRegistered)
		        {
			        var exportService = _control.GetService<IDocumentExportManagerService>();
			        exportService.RegisterExporter(new RawTextDocumentExporter());
			        _isExporterRegistered = true;
		        }

		        // The single control wraps the injected editor and is registered under the
		        // "Document" field id.
		        _vuiController.SetDocumentFieldId(_controls[0], DOCUMENT_KEY);

		        // An empty id opens a fresh document; otherwise the controller reopens the
		        // document with that id.
		        if (string.IsNullOrEmpty(speechKitDocumentId))
		        {
			        _vuiController.Open(_controls);
		        }
		        else
		        {
			        _vuiController.Open(_controls, speechKitDocumentId);
		        }

		        _vuiController.Focused = true;

		        // Stored only after a successful open. On any exception the catch discards the
		        // controller, and the finally clause clears the id.
		        _currentSpeechKitDocumentId = speechKitDocumentId;

		        Logger.Debug("Finished");
	        }
	        catch (Exception ex)
	        {
		        Logger.Error("Error opening the vuicontroller", ex);

		        CloseVuiController(true);
	        }
        }

        /// <summary>
        /// Three close paths: discard passes an empty string, no remembered id calls the
        /// parameterless Close, and otherwise the remembered id is passed. Calling this with no
        /// controller only clears the fields.
        /// </summary>
        public void CloseVuiController(bool discard = false)
        {
	        try
	        {
		        _controls = null;

		        if (_vuiController != null)
		        {
			        if (discard)
			        {
				        Logger.Debug("VuiController Discarding");
				        _vuiController.Close(string.Empty);
			        }
			        else if (string.IsNullOrEmpty(_currentSpeechKitDocumentId))
			        {
				        Logger.Debug("VuiController Closing with no documentId");
				        _vuiController.Close();
			        }
			        else
			        {
				        Logger.Debug("VuiController Closing with documentId=" + _currentSpeechKitDocumentId);
				        _vuiController.Close(_currentSpeechKitDocumentId);
			        }

			        _vuiController.Dispose();
			        _vuiController = null;
		        }
	        }
	        catch (Exception ex)
	        {
		        Logger.Error("Error closing the vuicontroller", ex);

		        // Even if Close or Dispose throws, the reference is dropped so the next open
		        // builds a new controller.
		        _vuiController = null;
	        }
	        finally
	        {
		        _currentSpeechKitDocumentId = null;
	        }
        }

        /// <summary>
        /// Replaces the token and URL from app settings even with null or empty values, which then
        /// makes RequiresSettings true and blocks OpenSession.
        /// </summary>
        public void SpeechKitData(string organizationToken, string serviceUrl)
        {
            Logger.Debug("organizationToken=" + (string.IsNullOrEmpty(organizationToken) ? string.Empty : "****")
                         + " serviceUrl=" + serviceUrl);

            _organizationToken = organizationToken;
            _serviceUrl = serviceUrl;
        }

        private void SetSpeechKitTopic(bool synchronize = true)
        {
            Logger.Debug($"SetSpeechKitTopic synchronize={synchronize}");

            if (!_isSpeechKitSessionOpen)
            {
                return;
            }

            var speechKitTopic = GetSpeechKitTopicFromDepartmentDocumentType();

            if (string.IsNullOrWhiteSpace(speechKitTopic))
            {
                speechKitTopic = "ClinicalAdministration";
            }

            Logger.Debug("SetSpeechKitTopic speechKitTopic=" + speechKitTopic);
            // The topic is always a member of _speechKitTopics, because the lookup falls back to
            // "ClinicalAdministration".
            _vuiController.Topic = speechKitTopic;

            if (synchronize)
            {
                // When called after opening, Synchronize pushes the new setting to the controls.
                _vuiController.Synchronize(_controls);
            }

            Logger.Debug("SetSpeechKitTopic speechKitTopic finished");
        }

        private void SetSpeechKitLanguage(bool synchronize = true)
        {
            Logger.Debug("SetSpeechKitLanguage");

            // Does nothing when no controller exists.
            if (_vuiController != null)
            {
                _vuiController.Language = SpeechKitLanguage();

                if (synchronize)
                {
                    _vuiController.Synchronize(_controls);
                }
            }
        }

        string GetSpeechKitTopicFromDepartmentDocumentType()
        {
            Logger.Debug("GetSpeechKitTopicName");

            // A null SpeechKitTopic throws here; inside OpenVuiController that exception is caught
            // and the controller is discarded. For example, "Obstetrics And Gynecology" becomes
            // "ObstetricsAndGynecology" and matches, while an unlisted name gives
            // "ClinicalAdministration".
            var speechKitTopic = _currentJob.SpeechKitTopic.Replace(" ", string.Empty);

            if (_speechKitTopics.Contains(speechKitTopic))
            {
                return speechKitTopic;
            }

            return "ClinicalAdministration";
        }

        string SpeechKitLanguage()
        {
            // J_SRCONTEXT
            string Info = null;

            try
            {
                // The language is tried from four sources in order: the job's speech recognition
                // context, then A_SRLANGUAGE2, then A_LANGUAGE, then the current UI culture.
                var sJ_SRCONTEXT = _currentJob.SpeechRecognitionContext;
                if (!string.IsNullOrEmpty(sJ_SRCONTEXT))
                {
                    // Only the text before the first '^' is compared, trimmed; for example
                    // "English UK ^x" gives "English UK" and returns "en-gb".
                    var spiltted = sJ_SRCONTEXT.Split('^');
                    var iCode = spiltted[0].Trim();

                    for (var i = 1; i <= _speechKitLanguages.GetLength(0); i++)
                    {
                        if (iCode.Contains((_speechKitLanguages[i - 1, 0])))
                        {
                            Info = _speechKitLanguages[i - 1, 1];
                            Logger.Debug("SpeechKitLanguage using J_SRCONTEXT language=" + Info);
                            return Info;
                        }
                    }
                }

                // A_SRLANGUAGE2
                var sA_SRLANGUAGE2 = _currentJob.Author("A_SRLANGUAGE2").ToString();
                // A null Author value throws on ToString and goes to the catch, which uses the UI
                // culture.
                if (!string.IsNullOrEmpty(sA_SRLANGUAGE2))
                {
                    for (var i = 1; i <= _speechKitLanguages.GetLength(0); i++)
                    {
                        if (sA_SRLANGUAGE2.Contains((_speechKitLanguages[i - 1, 0])))
                        {
                            Info = _speechKitLanguages[i - 1, 1];                            
                            Logger.Debug("SpeechKitLanguage using A_SRLANGUAGE2 language=" + Info);
                            return Info;
                        }
                    }
                }

                // A_LANGUAGE
                var sA_LANGUAGE = (CultureInfoHelper.GetSupportedLanguage(_currentJob.Author("A_LANGUAGE").ToString()));
                {
                    // Maps the supported language to the name of the specific culture built from
                    // its neutral code, such as "en" giving "en-US". A language outside these
                    // cases leaves Info null.
                    switch (sA_LANGUAGE)
                    {
                        case SupportedLanguages.English:
                            Info = CultureInfo.CreateSpecificCulture("en").Name;
                            break;
                        case SupportedLanguages.French:
                            Info = CultureInfo.CreateSpecificCulture("fr").Name;
                            break;
                        case SupportedLanguages.German:
                            Info = CultureInfo.CreateSpecificCulture("de").Name;
                            break;
                        case SupportedLanguages.Danish:
                            Info = CultureInfo.CreateSpecificCulture("da").Name;
                            break;
                        case SupportedLanguages.Dutch:
                            Info = CultureInfo.CreateSpecificCulture("nl").Name;
                            break;
                        case SupportedLanguages.Swedish:
                            Info = CultureInfo.CreateSpecificCulture("sv").Name;
                            break;
                        case SupportedLanguages.Italian:
                            Info = CultureInfo.CreateSpecificCulture("it").Name;
                            break;
                        case SupportedLanguages.Spanish:
                            Info = CultureInfo.CreateSpecificCulture("es").Name;
                            break;
                        case SupportedLanguages.Polish:
							Info = CultureInfo.CreateSpecificCulture("pl").Name;
	                        break;
                        case SupportedLanguages.Portuguese:
                            Info = CultureInfo.CreateSpecificCulture("pt").Name;
                            break;
                    }

                    Info = Info ?? System.Threading.Thread.CurrentThread.CurrentUICulture.Name;

                    Logger.Debug("SpeechKitLanguage using A_LANGUAGE language=" + Info);
                }
                // Reached whenever no exception occurred, so the lines after the catch run only
                // after a failure.
                return Info;
            }
            catch
            {
                Logger.Warning("SpeechKitLanguage unable to load Author SR language");
            }

            Info = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;

            Logger.Debug("SpeechKitLanguage using A_LANGUAGE language=" + Info);

            return Info;
        }

        private object[] GetSpeechKitControls()
        {
            Logger.Debug("GetSpeechKitControls");

            var controls = new List<DevExpressTextControlAdapter>();

            var speechKitTextControl = new DevExpressTextControlAdapter(_control);

            controls.Add(speechKitTextControl);

            // Converted to object[] because _controls is passed on as that type to
            // SetDocumentFieldId, Open and Synchronize.
            return controls.Select(x => x as object).ToArray();
        }
        /// <summary>
        /// Logs the SDK error id and message and always returns true.
        /// </summary>
        private bool srSession_ErrorOccurred(string id, string message)
        {
            Logger.Error("error id=" + id + " message=" + message);

            return true;
        }
    }
}
