/*
 * Wraps a generated SOAP client for the mobile web service. Each helper builds one client for one
 * URL. Every public method converts its arguments into the strings the service operation expects
 * and returns the service's string answer unchanged. For an HTTPS address the binding switches to
 * transport security, and a certificate check is registered process-wide; a registry setting can
 * relax it. Two of the calls run on a pool thread so that a caller blocking the UI thread is not
 * held until the timeout.
 */
using System;
using DrabeTia.Client.Shared.MobileWebService;
using System.ServiceModel;
using DrabeTia.Libraries.Diagnostics;
using System.Security.Cryptography;
using System.Net.Security;
using System.Net;
using Microsoft.Win32;
using System.Threading.Tasks;

namespace DrabeTia.Client.Shared
{
    public class MobileWebServiceHelper
    {
        private MobileRequestSoapClient soapClient;

        public MobileWebServiceHelper(string url)
        {
            this.soapClient = this.GetMobileRequestSoapClient(url);
        }

        public MobileWebServiceHelper(string url, string optionalUrl)
        {
            if (!string.IsNullOrEmpty(optionalUrl))
            {
                this.soapClient = this.GetMobileRequestSoapClient(optionalUrl);
            }
            else
            {
                this.soapClient = this.GetMobileRequestSoapClient(url);
            }
        }

        private MobileRequestSoapClient GetMobileRequestSoapClient(string optionalUrl)
        {
            // A null or unparsable URL throws here, so the constructor fails.
            EndpointAddress address = new EndpointAddress(optionalUrl);
            return GetSoapClient(address);
        }

        private MobileRequestSoapClient GetSoapClient(EndpointAddress address)
        {
            // The binding is taken from the configuration by name: looking up the endpoint element
            // makes Mono search every loaded assembly's types for the contract, which fails on the
            // program's own.
            MobileRequestSoapClient soapClient = new MobileRequestSoapClient(new BasicHttpBinding("MobileRequestSoap"), address);
            // Uri normalizes the scheme to lowercase, so the exact comparison with "https" matches
            // any casing in the URL.
            if (address.Uri.Scheme.Equals(Uri.UriSchemeHttps))
            {
                Logger.Debug("MobileWebServiceHelper.GetSoapClient the Mobile Web Service is hosted under HTTPS, use transport layer security");
                ((BasicHttpBinding)soapClient.Endpoint.Binding).Security.Mode = BasicHttpSecurityMode.Transport;
                // This callback is process-wide and affects every HTTPS request. Each helper
                // created for an HTTPS address adds one more subscription.
                ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;
            }
            return soapClient;
        }

        private bool ValidateRemoteCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors policyErrors)
        {
            try
            {
                // The setting is read on every validation and compared as text, so only the value
                // "1" turns the override on; a missing value falls back to "0".
                if (this.GetDrabeTiaRegistryKey("IgnoreSSLCertificateWarnings", @"SOFTWARE\DrabeTia\General", "0").ToString() == "1")
                {
                    Logger.Debug("MobileWebServiceHelper.ValidateRemoteCertificate allowing invalid certificate. Policy errors = {0}", policyErrors);
                    return true;
                }
                Logger.Debug("MobileWebServiceHelper.ValidateRemoteCertificate policy errors = {0}");
                // Without the override, the certificate is accepted only when there are no policy
                // errors at all.
                return policyErrors == SslPolicyErrors.None;
            }
            catch (Exception ex)
            {
                Logger.Error("MobileWebServiceHelper.ValidateRemoteCertificate an error occured while attempting to validate the SSL certificate", ex);
                // Any failure while reading the setting rejects the certificate.
                return false;
            }
        }

        /// <summary>
        /// The current user's value takes precedence even when it is "0". Only when the current
        /// user has no such value is the local machine consulted, and if that key is missing too
        /// the default is returned. For example, no user value and HKLM "1" gives "1".
        /// </summary>
        private object GetDrabeTiaRegistryKey(string keyName, string keyPath, object defaultValue)
        {
            RegistryKey currentUserKey = Registry.CurrentUser.OpenSubKey(keyPath);
            object keyValue = currentUserKey != null ? currentUserKey.GetValue(keyName) : null;
            if (keyValue == null)
            {
                RegistryKey localMachineKey = Registry.LocalMachine.OpenSubKey(keyPath);
                if (localMachineKey != null)
                {
                    keyValue = Registry.LocalMachine.OpenSubKey(keyPath).GetValue(keyName, defaultValue);
                }
                else
                {
                    keyValue = defaultValue;
                }
            }

            return keyValue;
        }

        /// <summary>
        /// Runs the service call on a pool thread while the caller waits for its answer. The split
        /// wizard and the import form call on the UI thread, and there Mono's HttpWebRequest may
        /// continue the request on the UI thread's synchronization context, which the waiting
        /// caller blocks: the answer then came only after the binding's timeout (a minute).
        /// </summary>
        private static string OffUiThread(Func<string> call)
        {
            // The caller still blocks until the call finishes. GetResult rethrows the call's own
            // exception, not an AggregateException.
            return Task.Run(call).GetAwaiter().GetResult();
        }

        public string CheckBlackberryLicense(string authorId, string sim, string email)
        {
            // This call runs on the calling thread, not through OffUiThread.
            string function10Result = this.soapClient.Function10(authorId, sim, email);
            return function10Result;
        }

        public string UploadFile(string authorId, string sim, string email, long numberOfChunks, int chunkId, string filename, byte[] bytes, string token)
        {
            // Chunk bytes travel as Base64 text, and the counts are sent as decimal strings. A
            // null byte array throws before anything is sent.
            string audioDataEncoded = Convert.ToBase64String(bytes);
            string uploadFileResult = this.soapClient.Function15(authorId, sim, email, numberOfChunks.ToString(), chunkId.ToString(), filename, audioDataEncoded, token,"true");
            return uploadFileResult;
        }

        public string UploadAttachment(string authorId, string sim, string email, long numberOfChunks, int chunkId, string filename, byte[] bytes, string token)
        {
            string attachmentDataEncoded = Convert.ToBase64String(bytes);
            // Same encoding and argument order as UploadFile, sent to the attachment operation.
            string uploadAttachmentResult = this.soapClient.Function19(authorId, sim, email, numberOfChunks.ToString(), chunkId.ToString(), filename, attachmentDataEncoded, token, "true");
            return uploadAttachmentResult;
        }

        public string CreateJobInDatabase(int authorId, string sim, string email, string jobtypeId, string keyfield, string createdDateTime, string filename, int priority, int typistId, string notes, string attachments, bool confidential, int departmentId, string user1, string user2, string user3, string user4, string user5, string requiredByDate, string userid, string password)
        {
           // A typistId of -1 becomes an empty string; 42 becomes "42". A confidential job sends
           // "C", any other sends an empty string, and the final argument is always "true".
           string createDrabeTiaJobResult =
                this.soapClient.Function14(authorId.ToString(), sim, email, jobtypeId, keyfield, createdDateTime, filename, priority.ToString(), typistId == -1 ? "" : typistId.ToString(), notes, attachments, confidential ? "C" : "", departmentId.ToString(), user1, user2, user3, user4, user5, requiredByDate, userid, password,"true");
            return createDrabeTiaJobResult;
        }

        public string SplitDrabeTiaJob(string facilityName, int userId, int typistId, int parentJobNumber, int startSecs , int overlapSecs , int childCount , int childSecs , int completeType , int parentStatus , int childStatus, string token)
        {
            // Used from the split wizard on the UI thread, so the call is moved to a pool thread.
            string splitDrabeTiaJobResult = OffUiThread(() => this.soapClient.SplitDrabeTiaJob(facilityName, userId, typistId, parentJobNumber, startSecs, overlapSecs, childCount, childSecs, completeType, parentStatus, childStatus, token));
            return splitDrabeTiaJobResult;
        }

        public string TestAvailability()
        {
            // Moved to a pool thread for the same reason as the split call.
            string testAvailabilityResult = OffUiThread(() => this.soapClient.TestAvailability());
            return testAvailabilityResult;
        }
    }
}
