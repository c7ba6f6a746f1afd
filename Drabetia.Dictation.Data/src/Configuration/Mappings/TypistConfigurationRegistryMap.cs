/*
 * Adds typist-only settings to the per-user registry map. The base constructor first sets the
 * SOFTWARE\Drabetia\Users key and the LocalMachineSoftware location, and maps the shared user
 * settings, including the encrypted security code; these entries then use the same key. Three
 * entries need special handling. AllowedToManage is required, AutoHideProperties is stored under
 * another name, and SpeechKitPartnerCode is transformed in both directions. AllowedOfflineAccess
 * also affects the base map, because the security code's encryption reads it.
 */
using System.Security;
using Drabetia.Dictation.Core.Services.Mapping;
using Drabetia.Dictation.Data.Properties;
using Drabetia.Dictation.Core;
using Drabetia.Dictation.Core.Services.Security;
using Drabetia.Dictation.Core.Services;
using Drabetia.Dictation.Core.Services.Security.Cryptography;

namespace Drabetia.Dictation.Data.Configuration.Mappings
{
    public class TypistConfigurationRegistryMap : UserConfigurationRegistryMap<TypistConfiguration>
    {
        /// <summary>
        /// Initializes a new instance of the <c>TypistConfigurationRegistryMap</c> class.
        /// </summary>
        public TypistConfigurationRegistryMap()
        {
            Map(x => x.ReadingPaneDisplayed);
            Map(x => x.AllowDocumentSaveWarning);
            Map(x => x.AllowedAdvancedAllocation);
            Map(x => x.AllowedToAllocateToOtherTypists);
            Map(x => x.AllowedToAllocateToThemselves);
            Map(x => x.AllowedToEditJobs);
            // AllowedToManage is the only entry that these maps mark as Required.
            Map(x => x.AllowedToManage).Required();
            Map(x => x.AllowedToRejectJobs);
            Map(x => x.AllowedToSelectJobs);
            Map(x => x.AllowedToSplitJobs);
            // The base map's EncryptPassword reads this flag from the model, so the security code
            // is encrypted with offline marker 1 when it is true and 0 otherwise.
            Map(x => x.AllowedOfflineAccess);
            Map(x => x.ChatEnabled);
            // The registry value is named AlwaysHidePropertiesWindow, not after the property. Keep
            // that name when renaming the property so that values already written under it still
            // match.
            Map(x => x.AutoHideProperties).WithName("AlwaysHidePropertiesWindow");
            Map(x => x.AutoRefresh);
            Map(x => x.AutohideMainWindow);
            Map(x => x.DisplayJobInfo);
            Map(x => x.DisplayMediaPlayer);
            Map(x => x.DisplaySRForm);
            Map(x => x.DisplayWordProcessor);
            Map(x => x.EmailFrom);
            Map(x => x.EmailServer);
            Map(x => x.JobWindowAlwaysOnTop);
            Map(x => x.MainFormHeight);
            Map(x => x.MainFormLeft);
            Map(x => x.MainFormWidth);
            Map(x => x.MainformTop);
            Map(x => x.MinimizeToSystemTray);
            Map(x => x.MinimizeToTaskbar);
            Map(x => x.NewWorkNotification);
            Map(x => x.NotifyMyJobs);
            // Each Notify flag is paired with a matching Method entry, giving six pairs: my jobs,
            // my overdue jobs and my priority jobs, then the same three for other jobs.
            Map(x => x.NotifyMyJobsMethod);
            Map(x => x.NotifyMyOverdueJobs);
            Map(x => x.NotifyMyOverdueJobsMethod);
            Map(x => x.NotifyMyPriorityJobs);
            Map(x => x.NotifyMyPriorityJobsMethod);
            Map(x => x.NotifyOtherJobs);
            Map(x => x.NotifyOtherJobsMethod);
            Map(x => x.NotifyOtherOverdueJobs);
            Map(x => x.NotifyOtherOverdueJobsMethod);
            Map(x => x.NotifyOtherPriorityJobs);
            Map(x => x.NotifyOtherPriorityJobsMethod);
            Map(x => x.NotifyPositionLeft);
            Map(x => x.NotifyPositionTop);
            Map(x => x.NotifyReminder);
            Map(x => x.NotifyReminderCount);
            Map(x => x.NotifyReminderInterval);
            Map(x => x.NotifySoundPath1);
            Map(x => x.NotifySoundPath2);
            Map(x => x.NotifySoundPath3);
            Map(x => x.NotifySoundPath4);
            Map(x => x.NotifySoundPath5);
            Map(x => x.NotifySoundPath6);
            Map(x => x.PauseRewind);
            Map(x => x.PreviewSeconds);
            Map(x => x.RefreshInterval);
            Map(x => x.ShowCountdownTimer);
            Map(x => x.TypistSavePassword);
            Map(x => x.TypistSkin);
            Map(x => x.UseJobScrollbar);
            Map(x => x.WindowMaximised);
            Map(x => x.WordProcessor);
            Map(x => x.WordTemplate);
            Map(x => x.NextSequenceNumber);
            Map(x => x.NotifyDepartments);
            Map(x => x.NotifyAuthors);
            Map(x => x.SpeechKitPartnerName);
            // On save the registry receives the output of SpeechKitPartnerCodeEncryption.Encrypt,
            // and on load the model receives the output of Decrypt. Both lambdas cast the value to
            // string and ignore the model, unlike the base map's security-code transform, which
            // reads the model.
            Map(x => x.SpeechKitPartnerCode)
                .TransformWith((value, _) => SpeechKitPartnerCodeEncryption.Encrypt((string)value), SerializationDirection.Serialization)
                .TransformWith((value, _) => SpeechKitPartnerCodeEncryption.Decrypt((string)value), SerializationDirection.Deserialization);
        }
    }
}
