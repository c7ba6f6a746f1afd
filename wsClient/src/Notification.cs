using System;
using System.Collections.Generic;
using System.IO;
using System.Media;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Client.Resources;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client
{
    /// <summary>
    /// How the typist is told of new jobs of a kind (the NotifyXxxMethod settings): the numbers
    /// are those of the configuration's notification options.
    /// </summary>
    public enum Notify_Method
    {
        None = 0,
        A_Desktop_Alert = 1,
        An_Email = 2,
        Both = 3
    }

    /// <summary>
    /// Tells the typist of new jobs: my jobs, my priority and overdue jobs, and the same for the
    /// jobs of my groups, each as the typist's settings say (a desktop alert, an e-mail sent by the
    /// server, a sound).
    /// </summary>
    public class Notification
    {
        private readonly TypistSettings settings;
        private readonly clsWsiServerRequests serverRequests;
        private readonly List<SoundPlayer> playing = new List<SoundPlayer>();

        public Notification(TypistSettings settings, clsWsiServerRequests serverRequests)
        {
            this.settings = settings;
            this.serverRequests = serverRequests;
        }

        public string CreateDesktopAlertString(int myJobs, int myPriorityJobs, int myOverdueJobs, int otherJobs, int otherPriorityJobs, int otherOverdueJobs)
        {
            return CreateAlertString(Notify_Method.A_Desktop_Alert, myJobs, myPriorityJobs, myOverdueJobs, otherJobs, otherPriorityJobs, otherOverdueJobs);
        }

        public string CreateEmailAlertString(int myJobs, int myPriorityJobs, int myOverdueJobs, int otherJobs, int otherPriorityJobs, int otherOverdueJobs)
        {
            return CreateAlertString(Notify_Method.An_Email, myJobs, myPriorityJobs, myOverdueJobs, otherJobs, otherPriorityJobs, otherOverdueJobs);
        }

        /// <summary>The server e-mails the text to the typist.</summary>
        public void SendEmail(string body)
        {
            serverRequests.SendEmail(settings.EmailFrom, string.Empty, LangStrings.NotificationEmailSubject, body, settings.UserId, true);
        }

        /// <summary>Plays the sound the typist chose for each kind of job that arrived.</summary>
        public void PlaySoundNotifications(int myJobs, int myPriorityJobs, int myOverdueJobs, int otherJobs, int otherPriorityJobs, int otherOverdueJobs)
        {
            int[] counts = { myJobs, myPriorityJobs, myOverdueJobs, otherJobs, otherPriorityJobs, otherOverdueJobs };
            for (int i = 0; i < counts.Length; i++)
            {
                string sound = settings.GetNotifysoundpath(i + 1);
                if (counts[i] == 0 || string.IsNullOrEmpty(sound) || !File.Exists(sound)) continue;
                try
                {
                    var player = new SoundPlayer(sound);
                    playing.Add(player);
                    player.Play();
                }
                catch (Exception ex)
                {
                    Logger.Warning("Could not play the notification sound " + sound, ex);
                }
            }
        }

        public void StopPlayingSoundNotifications()
        {
            foreach (var player in playing)
            {
                player.Stop();
                player.Dispose();
            }
            playing.Clear();
        }

        /// <summary>
        /// One line for each kind of job that arrived and that the typist is told of this way.
        /// </summary>
        private string CreateAlertString(Notify_Method method, int myJobs, int myPriorityJobs, int myOverdueJobs, int otherJobs, int otherPriorityJobs, int otherOverdueJobs)
        {
            var lines = new List<string>();
            Add(lines, method, settings.NotifyMyJobs, settings.NotifyMyJobsMethod, myJobs, LangStrings.NotifyPrivate);
            Add(lines, method, settings.NotifyMyPriorityJobs, settings.NotifyMyPriorityJobsMethod, myPriorityJobs, LangStrings.NotifyPrivate + " " + LangStrings.NotifyPriority);
            Add(lines, method, settings.NotifyMyOverdueJobs, settings.NotifyMyOverdueJobsMethod, myOverdueJobs, LangStrings.NotifyPrivate + " " + LangStrings.NotifyOverdue);
            Add(lines, method, settings.NotifyOtherJobs, settings.NotifyOtherJobsMethod, otherJobs, LangStrings.NotifyPublic);
            Add(lines, method, settings.NotifyOtherPriorityJobs, settings.NotifyOtherPriorityJobsMethod, otherPriorityJobs, LangStrings.NotifyPublic + " " + LangStrings.NotifyPriority);
            Add(lines, method, settings.NotifyOtherOverdueJobs, settings.NotifyOtherOverdueJobsMethod, otherOverdueJobs, LangStrings.NotifyPublic + " " + LangStrings.NotifyOverdue);
            return string.Join(Environment.NewLine, lines);
        }

        private static void Add(List<string> lines, Notify_Method method, bool notify, int notifyMethod, int count, string kind)
        {
            if (notify && count > 0 && (notifyMethod & (int)method) != 0)
            {
                lines.Add(kind + ": " + count);
            }
        }
    }
}
