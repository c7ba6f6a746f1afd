/*
 * Lets outside programs drive and query the typist client through a shared COM events object.
 * InitEvents attaches to a running wsiEvents.clsEvents found with Marshal.GetActiveObject, or
 * creates one and calls RegisterToROT, then subscribes to its wsGetData event. Every incoming
 * request carries an integer id and a clsObject whose strInfo holds both the request text and the
 * reply. clsWsiEvents_wsGetData routes ids below 100 to commands, 100–199 to settings reads,
 * 200–299 to current-job reads and 300–399 to current-job writes. Each handler writes its answer
 * back into strInfo, and logs and swallows exceptions. FireIntegrationEvent pushes events the
 * other way until CloseEvents drops the events object.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ADODB;
using wsiEvents;
using System.Collections;
using Drabetia.Dictation.Client.Client2;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client
{
    /// <summary>
    /// Argument object handed to formMain.startSelectedJobByRemote for command 7, so the form
    /// receives the remote request text through an EventArgs type.
    /// </summary>
    public class RemoteApiEventArgs : EventArgs
    {
        /// <summary>
        /// Filled from the incoming clsObject's strInfo, unchanged, before the form sees it.
        /// </summary>
        public string strInfo { get; set; }
    }

    /// <summary>
    /// Holds the form, the current job and the settings that the remote handlers act on, plus the
    /// events object that delivers the requests.
    /// </summary>
    class RemoteControl
    {
        
        
        /// <summary>
        /// Target of the window, online/offline, job-list and job-start commands; its caption is
        /// also published on the events object.
        /// </summary>
        private FormMain formMain;
        /// <summary>
        /// May be null, for example after the single-argument constructor. Cases 40 and 41 test for
        /// null. Other uses that hit a null job throw inside the handler's try and are only logged,
        /// leaving strInfo as it was.
        /// </summary>
        private TypistCurrentJob currentJob;
        /// <summary>
        /// Null until InitEvents runs and again after CloseEvents; FireIntegrationEvent checks it,
        /// so events fired after closing are dropped.
        /// </summary>
        private clsEvents clsWsiEvents = null;
        /// <summary>
        /// Read by the settings queries (101–144) and written for the end-job confirmation toggle
        /// and volume. The single-argument constructor leaves it null.
        /// </summary>
        private TypistSettings clsTypistSettings;
        

        /// <summary>
        /// Fields are assigned before InitEvents because InitEvents reads formMain.Text for
        /// WindowCaptionT; calling it first would throw on the null form.
        /// </summary>
        public RemoteControl(TypistSettings clsTypistSettings, TypistCurrentJob currentJob, FormMain formMain)
        {
            this.clsTypistSettings = clsTypistSettings;
            this.currentJob = currentJob;
            this.formMain = formMain;    
            this.InitEvents();
        }

        /// <summary>
        /// Leaves settings and current job null. Requests that need them fail and are logged until
        /// SetClassVariables supplies them.
        /// </summary>
        public RemoteControl(FormMain formMain)
        {
            this.formMain = formMain;
            this.InitEvents();
        }

        /// <summary>
        /// Handlers read these fields on every request, so the new references apply from the next
        /// request onward without re-subscribing.
        /// </summary>
        public void SetClassVariables(TypistSettings clsTypistSettings, TypistCurrentJob currentJob)
        {
            this.clsTypistSettings = clsTypistSettings;
            this.currentJob = currentJob;
        }


        /// <summary>
        /// for cases when we need, say for instance while changing 
        /// the Audiofile, to let internal Api programs know
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="info"></param>
        public void FireIntegrationEvent(eTypistEvents eventId, string info)
        {
            // After CloseEvents or a failed InitEvents the object is null and the event is
            // skipped.
            if(clsWsiEvents != null)
            {
                // The typed event id is sent as its underlying integer value.
                this.clsWsiEvents.OnWsEvent((int)eventId, info);
            }
        }

        /// <summary>
        /// Clears this client's caption and calls ResetClientType(8). It removes the object from
        /// the ROT only when WindowCaptionA is an empty, non-null string, then drops the reference.
        /// </summary>
        public void CloseEvents()
        {
            if (this.clsWsiEvents != null)
            {
                // Clearing WindowCaptionT first lets the WindowCaptionA check below see the state
                // after this client has withdrawn.
                this.clsWsiEvents.WindowCaptionT = string.Empty;
                this.clsWsiEvents.ResetClientType(8);
                // A null or non-empty WindowCaptionA keeps the object registered; only an empty
                // string leads to RemoveFromROT.
                if (this.clsWsiEvents != null && this.clsWsiEvents.WindowCaptionA != null && this.clsWsiEvents.WindowCaptionA.Length == 0)
                {
                    this.clsWsiEvents.RemoveFromROT();
                }
                // Dropping the reference makes later FireIntegrationEvent calls no-ops. Calling
                // CloseEvents a second time does nothing.
                this.clsWsiEvents = null;
            }
        }


        /// <summary>
        /// find magin ongoign ref on configured machine 
        /// </summary>
        private void InitEvents()
        {            
            // Marshal.GetActiveObject throws a COMException when no object is registered under the
            // ProgID, which sends control to the catch that creates one.
            try
            {
                // Attaches to an instance another program has already registered, so both sides
                // share one events object.
                this.clsWsiEvents = (clsEvents) Marshal.GetActiveObject("wsiEvents.clsEvents");
                this.clsWsiEvents.WindowCaptionT = this.formMain.Text;
            }
            catch
            {
                // The catch also runs when the lookup succeeded but the cast or caption assignment
                // then threw. In that case the found object is kept and re-registered instead of a
                // new one being created.
                if (this.clsWsiEvents == null)
                {
                    // No running instance, so a local one is created and published through
                    // RegisterToROT for other programs to find.
                    this.clsWsiEvents = new clsEvents();
                }
                this.clsWsiEvents.WindowCaptionT = this.formMain.Text;
                this.clsWsiEvents.RegisterToROT();
            }
            // Runs on both paths, so every request reaches clsWsiEvents_wsGetData. Each call adds
            // one more handler, and each constructor calls it exactly once.
            this.clsWsiEvents.wsGetData += new clsEvents.wsGetDataEventHandler(this.clsWsiEvents_wsGetData);
        }


        /// <summary>
        /// these events can be called externally by java or Visual Basic 
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="info"></param>
        private void ProcessCommand(int eventId, ref clsObject info)
        {
            // Any exception inside a case is logged as a warning and the request simply returns
            // with whatever strInfo holds at that point.
            try
            {
                // Kept apart from info.strInfo because several cases overwrite strInfo with their
                // reply before or after reading the request.
                string request = info.strInfo;
                Logger.Debug("ProcessCommand eventId=" + eventId.ToString() + " request=" + request);


                // Ids below 100 that have no case here, such as 10–13 or 19–24, fall through
                // untouched, so the caller gets its own request text back.
                switch (eventId)
                {
                    case 1: // WAITFORNOTHING
                        {
                            // The form closes only when the request text equals "WAITFORNOTHING";
                            // any other text with id 1 does nothing.
                            if (request.CompareTo("WAITFORNOTHING") == 0)
                            {
                                this.formMain.Close();
                            }
                            break;
                        }
                    case 2:  // MAXIMIZEWINDOW
                        {
                            // Maximizes only if not already maximized, then makes the form
                            // visible.
                            if (this.formMain.WindowState != FormWindowState.Maximized)
                            {
                                this.formMain.WindowState = FormWindowState.Maximized;
                            }
                            this.formMain.Visible = true;
                            // Setting TopMost on and straight off brings the window to the front
                            // without leaving it pinned above other windows.
                            this.formMain.TopMost = true;
                            this.formMain.TopMost = false;
                            break;
                        }
                    case 3:  // MINIMIZEWINDOW
                        {
                            // Minimized state plus Visible true keeps the window in the taskbar
                            // rather than hiding it.
                            if (this.formMain.WindowState != FormWindowState.Minimized)
                            {
                                this.formMain.WindowState = FormWindowState.Minimized;
                            }
                            this.formMain.Visible = true;
                            break;
                        }
                    case 4:  // GOOFFLINE
                        {
                            // Going offline is honored only when the typist's settings allow
                            // offline access; otherwise the request is ignored silently.
                            if (this.clsTypistSettings.AllowedOfflineAccess)
                            {
                                this.formMain.GoOffLineByRemote();
                            }
                            break;
                        }
                    case 5:  // GOONLINE
                        {
                            // Unlike going offline, going online has no permission check.
                            this.formMain.GoOnLineByRemote();
                            break;
                        }
                    case 6:  // STARTNEXTJOB
                        {
                            this.formMain.StartNextJobByRemote();
                            break;
                        }
                    case 7:  // STARTSPECIFIEDJOB
                        {
                            // The raw request text, for example a job identifier, is passed on to
                            // the form unchanged.
                            RemoteApiEventArgs eventArg = new RemoteApiEventArgs();
                            eventArg.strInfo = info.strInfo;
                            this.formMain.startSelectedJobByRemote(eventArg);
                            break;
                        }
                    case 8:  // MOVEJOB
                        {
                            // Non-numeric text throws a FormatException, which is logged, and
                            // strInfo stays as sent. A negative number skips the move entirely.
                            int jobNumber = Convert.ToInt32(request);
                            if (jobNumber >= 0)
                            {
                                string errorMessage = string.Empty;

                                // The job is moved to the current typist's UserId; errorMessage
                                // receives any error text from MoveJob.
                                this.formMain.MoveJob(jobNumber, Constants.TypistChanges.tcTypist,
                                    Constants.TypistGroupChanges.tgaMove, this.clsTypistSettings.UserId, 0, ref errorMessage);

                                // The reply is whatever error text MoveJob left, which is empty if
                                // MoveJob did not set it.
                                info.strInfo = errorMessage;
                                // Reloads the local job list after the move so the grid matches
                                // the server state.
                                this.formMain.LoadLocalJobsData(true, true);
                            }
                            break;
                        }
                    case 9:  // REJECTJOB
                        {
                            string errorMessage = string.Empty;

                            // The request must be a job number; as in MOVEJOB, the reply is the
                            // error text and the list is then reloaded.
                            this.formMain.RejectJob(Convert.ToInt32(request),  ref errorMessage);
                            info.strInfo = errorMessage;
                            this.formMain.LoadLocalJobsData(true, true);
                            break;
                        }
                    case 14:  // REWINDAUDIO
                        {
                            // Rewinds and returns an empty reply regardless of what AudioMethods
                            // yields.
                            this.currentJob.AudioMethods(audioFunction.Rewind);
                            info.strInfo = string.Empty;
                            break;
                        }
                    case 15: // FASTFORWARDAUDIO
                        {
                            // Playing audio starts winding forward; audio already winding stops.
                            if (this.currentJob.AudioState == DrabeTia.Client.SRSynching.AudioStates.playing)
                            {
                                info.strInfo = Convert.ToString(this.currentJob.AudioMethods(audioFunction.Forward));
                            }
                            else if (this.currentJob.AudioState == DrabeTia.Client.SRSynching.AudioStates.winding)
                            {
                                info.strInfo = Convert.ToString(this.currentJob.AudioMethods(audioFunction.WindStop));
                            }
                            // This assignment runs after either branch, so the reply for command
                            // 15 is always empty even when a value was written just above.
                            info.strInfo = string.Empty;
                            break;
                        }
                    case 16:  // UPLOADJOB
                        {
                            formMain.StartNextJobByRemote();
                            break;
                        }

                    case 17:  // COMPLETEJOB
                        {
                            // Confirmation prompts are switched off while the remote command runs
                            // and the saved value is put back afterwards. If CompleteJobByRemote
                            // throws, the restore line is skipped and the setting stays false.
                            bool confirmation = clsTypistSettings.ConfirmEndJobCommands;
                            clsTypistSettings.ConfirmEndJobCommands = false;
                            // ToUpper makes the match case-insensitive, so "complete" works. Text
                            // other than the three keywords only toggles the setting and does
                            // nothing else.
                            if (info.strInfo.ToUpper() == "COMPLETEANDSTARTNEXT")
                            {
                                this.formMain.CompleteJobByRemote(Constants.playbarEventReason.OpenNextJob);
                            }
                            else if (info.strInfo.ToUpper() == "COMPLETE")
                            {
                                this.formMain.CompleteJobByRemote(Constants.playbarEventReason.CompleteJob);
                            }
                            else if (info.strInfo.ToUpper() == "LEAVEOPEN")
                            {
                                this.formMain.CompleteJobByRemote(Constants.playbarEventReason.LeaveJobOpen);
                            }
                            clsTypistSettings.ConfirmEndJobCommands = confirmation;
                            break;
                        }
                    case 18:  // SRCHECKENDING
                        {
                           // Same save, disable and restore pattern as COMPLETEJOB, so
                           // SRCheckEnding runs without confirmation prompts.
                           bool confirmation = clsTypistSettings.ConfirmEndJobCommands;
                           clsTypistSettings.ConfirmEndJobCommands = false;
                           // Always passes true and answers with an empty string.
                           this.currentJob.TypistPlaybar.SRCheckEnding(true);
                           info.strInfo = string.Empty;
                           clsTypistSettings.ConfirmEndJobCommands = confirmation;
                           break;
                        }
                    case 25:  // GETAUDIOPOSITION
                        {
                            // Returns whatever AudioMethods yields for audioFunction.None,
                            // converted to text.
                            info.strInfo = Convert.ToString(this.currentJob.AudioMethods(audioFunction.None));
                            break;
                        }
                    case 26:  // STOPINSERTAUDIO
                        {
                            // Acts only while winding. In any other state strInfo is left as the
                            // request text.
                            if (this.currentJob.AudioState == DrabeTia.Client.SRSynching.AudioStates.winding)
                            {
                                info.strInfo = Convert.ToString(this.currentJob.AudioMethods(audioFunction.WindStop));
                            }
                            break;
                        }
                    case 27:  // PLAYORSTOPAUDIO
                        {
                            // A single call toggles between playing and paused; the reply is the
                            // call's result as text.
                            info.strInfo = Convert.ToString(this.currentJob.AudioMethods(audioFunction.PlayPause));
                            break;
                        }
                    case 28:  // STOPFASTFORWARD
                        {
                            // Same behavior as STOPINSERTAUDIO: winding is stopped, other states
                            // leave the request echoed back.
                            if (this.currentJob.AudioState == DrabeTia.Client.SRSynching.AudioStates.winding)
                            {
                                info.strInfo = Convert.ToString(this.currentJob.AudioMethods(audioFunction.WindStop));
                            }
                            break;
                        }
                    case 29:  // TOGGLEREWIND
                        {
                            // Playing starts a rewind and winding stops it. Any other state leaves
                            // strInfo unchanged.
                            if (this.currentJob.AudioState == DrabeTia.Client.SRSynching.AudioStates.playing)
                            {
                                info.strInfo = Convert.ToString(this.currentJob.AudioMethods(audioFunction.Rewind));
                            }
                            else if (this.currentJob.AudioState == DrabeTia.Client.SRSynching.AudioStates.winding)
                            {
                                info.strInfo = Convert.ToString(this.currentJob.AudioMethods(audioFunction.WindStop));
                            }

                            break;
                        }
                    case 30:  // FORWARD5
                        {
                            // Forward5, Rewind5 and Back5 each make one AudioMethods call; Rewind5
                            // and Back5 are identical.
                            info.strInfo = Convert.ToString(this.currentJob.AudioMethods(audioFunction.Forward));
                            break;
                        }
                    case 31:  // REWIND5
                        {
                            info.strInfo = Convert.ToString(this.currentJob.AudioMethods(audioFunction.Rewind));                            
                            break;
                        }
                    case 32:  // STEPREWIND
                        {
                            // Uses RewindPlay rather than Rewind, and answers with that call's
                            // result.
                            info.strInfo = Convert.ToString(this.currentJob.AudioMethods(audioFunction.RewindPlay));
                            break;
                        }
                    case 33:  // BACK5
                        {
                            info.strInfo = Convert.ToString(this.currentJob.AudioMethods(audioFunction.Rewind));
                            break;
                        }
                    case 34:  // GETCURRENTAUDIOPOSITION
                        {
                            // Reads the job's PositionInMiliseconds property directly instead of
                            // going through AudioMethods.
                            info.strInfo = this.currentJob.PositionInMiliseconds.ToString();
                            break;
                        }
                    case 35:
                        {
                            // Returns JobLength as text; the same value is the divisor in command
                            // 36.
                            info.strInfo = Convert.ToString(this.currentJob.JobLength);
                            break;
                        }
                    case 36:  // AUDIODIRECTINSERTION
                        {
                            // Scales the requested position to a 0–10000 range of the job length.
                            // For example, request "30000" with JobLength 60000 gives
                            // 30000/60000*10000 = 5000. Convert.ToInt32 rounds the double, and a
                            // JobLength of 0 yields an infinite or NaN value that makes the
                            // conversion throw, which is logged.
                            double newPosition = Convert.ToDouble(request) / this.currentJob.JobLength * 10000;
                            info.strInfo = Convert.ToString(this.currentJob.AudioMethods(audioFunction.PositionAbsolute, Convert.ToInt32(newPosition)));
                            break;
                        }

                    case 37: /* REFRESHQUEUEDATA */
                        {
                            // The inner catch turns a reload failure into the reply "False"
                            // instead of leaving strInfo as the request; success answers "True".
                            try
                            {
                                this.formMain.LoadLocalJobsData(true, true);
                                info.strInfo = true.ToString();
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex);
                                info.strInfo = false.ToString();
                            }
                            break;
                        }
                    case 38: /* REFRESHADVANCEDQUEUEDATA */
                        {
                            // Identical to command 37; both run the same LoadLocalJobsData(true,
                            // true) reload.
                            try
                            {
                                this.formMain.LoadLocalJobsData(true, true);
                                info.strInfo = true.ToString();
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex);
                                info.strInfo = false.ToString();
                            }
                            break;
                        }

                    case 39: /* SETMAINFORMVISIBLE */

                        // "1", "-1" or "true" in any case shows the form; anything else, including
                        // empty text, hides it.
                        this.formMain.Visible = RemoteControl.ConvertToBoolean(request);
                        break;

                    case 40: /* SETPLAYBARVISIBLE */

                        // Without a current job the request is ignored and the request text is
                        // echoed back.
                        if (this.currentJob != null)
                        {
                            this.currentJob.TypistPlaybar.Visible = RemoteControl.ConvertToBoolean(request);
                        }
                        break;

                    case 41: /* GETTYPINGSTATUS */

                        if (this.currentJob != null)
                        {
                            // The object cast selects Convert.ToString(object), so the reply is
                            // the enum member's name rather than a number.
                            info.strInfo = Convert.ToString((object)this.currentJob.TypingStatus);
                        }
                        else
                        {
                            // No current job is reported as NotTyping rather than failing.
                            info.strInfo = Convert.ToString((object)TypingStatusEnum.NotTyping);
                        }

                        break;
                    case 42: /* GETREJECTEDJOBLIST */

                        // Builds a comma list ended by a literal "0". Rejected jobs "12" and "40"
                        // give "12,40,0", and an empty list gives just "0", so the reply is never
                        // empty.
                        string RejectedList = string.Empty;
                        foreach (string item in this.formMain.rejectedJobs)
                        {
                            RejectedList = RejectedList + item + ",";
                        } // foreach

                        RejectedList = RejectedList + "0";

                        info.strInfo = RejectedList;
                        break;

                }
            }
            catch (Exception ex)
            {
                // Failures in any command, such as a bad number or a null job, end here; the
                // caller gets no error code, only the unchanged or partly set strInfo.
                Logger.Warning("Error in ProcessCommand", ex);
            }
        } // ProcessCommand

        /// <summary>
        /// These commands can be called externally to set a specified job's properties
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="info"></param>
        private void SetTypistJobProperties(int eventId, clsObject info)
        {
            // The four guards return silently. strInfo then still holds the request text, so the
            // caller cannot tell a refused write from a completed one.
            try
            {
                // No job object, no playbar or no loaded job means there is nothing to write to.
                if (this.currentJob == null)
                {
                    return;
                }

                if (this.currentJob.TypistPlaybar == null)
                {
                    return;
                }

                if (!this.currentJob.IsJobLoaded)
                {
                    return;
                }

                // Writes are refused unless the logged-in typist may edit jobs; reads in
                // GetTypistJobProperties have no such check.
                if (!clsTypistSettings.AllowedToEditJobs)
                {
                    return;
                }

                string request = info.strInfo;
                // Holds the column name for the chosen case; ids without a case leave it empty and
                // write nothing.
                string setProperty = string.Empty;

                switch (eventId)
                {
                    case 301:  
                        //setTypistJobProperties::Notes
                        setProperty = "a_notes";
                        // Text longer than 254 characters is cut to its first 254 before saving;
                        // null text becomes empty through SetMaxStringLength's catch.
                        this.currentJob.ClsTypistCurrentJob.SetJobproperty(setProperty, SetMaxStringLength(request, 254));  // 254LIMIT
                        break;
                    
                    case 302:  
                        //setTypistJobProperties::MacroBeingUsed
                        setProperty = "dt_macro";
                        // The macro name is limited to 36 characters.
                        this.currentJob.ClsTypistCurrentJob.SetJobproperty(setProperty, SetMaxStringLength(request, 36));  // 36LIMIT
                        break;
                    
                    case 303:  
                        //setTypistJobProperties::Job Notes
                        setProperty = "j_notes";
                        this.currentJob.ClsTypistCurrentJob.SetJobproperty(setProperty, SetMaxStringLength(request, 254));  // 254LIMIT
                        break;
                    case 304:  
                        //setTypistJobProperties::job on hold (y/n)
                        setProperty = "j_onhold";
                        // The on-hold flag is stored as the raw request text, with no check of its
                        // value.
                        this.currentJob.ClsTypistCurrentJob.SetJobproperty(setProperty, request);
                        break;
                    
                    case 305:  
                        //setTypistJobProperties::priority
                        setProperty = "j_priority";
                        this.currentJob.ClsTypistCurrentJob.SetJobproperty(setProperty, request);
                        break;
                    
                    case 306:  
                        //setTypistJobProperties::Date for re-transcription
                        setProperty = "j_redate";
                        // Convert.ToDateTime parses with the current culture; text it cannot parse
                        // throws and is logged without saving.
                        this.currentJob.ClsTypistCurrentJob.SetJobproperty(setProperty, Convert.ToDateTime(request));
                        break;
                    
                    case 307:  
                        //setTypistJobProperties::re-transcription  (y/n)
                        setProperty = "j_review";
                        this.currentJob.ClsTypistCurrentJob.SetJobproperty(setProperty,  request);
                        break;
                    
                    case 308:  
                        //setTypistJobProperties::SRCheckComplete (y/n)
                        setProperty = "j_srcheckcomplete";
                        this.currentJob.ClsTypistCurrentJob.SetJobproperty(setProperty, request);
                        break;
                    
                    case 310:  
                        //set the SRCheck Status
                        setProperty = "j_srstatus";
                        this.currentJob.ClsTypistCurrentJob.SetJobproperty(setProperty, request);
                        break;
                    
                    case 312:  
                        //set the Job Status
                        setProperty = "j_status";
                        // Status, department and job type are stored as integers, so non-numeric
                        // text throws before anything is written.
                        this.currentJob.ClsTypistCurrentJob.SetJobproperty(setProperty, Convert.ToInt32(request));
                        break;
                    
                    case 313:  
                        //set the job Status Date
                        setProperty = "j_stdate";
                        this.currentJob.ClsTypistCurrentJob.SetJobproperty(setProperty, Convert.ToDateTime(request));
                        break;
                    
                    case 314:  
                        //set the job User1-4
                        // 0 in the string contains user  will be user1
                        int iUser = Convert.ToInt32(request.Substring(0, 1)) + 1;
                        // The first character picks the user field and the rest is the value. For
                        // example, "2Smith" gives iUser 3, column "j_user3" and value "Smith". A
                        // non-digit first character throws, and empty text makes Substring throw.
                        setProperty = "j_user" + iUser.ToString();
                        // The value is capped at 256 characters.
                        string userId = SetMaxStringLength(request.Substring(1, request.Length - 1), 256);
                        this.currentJob.ClsTypistCurrentJob.SetJobproperty(setProperty, userId);
                        break;

                    // The only write case that replies with a result: the ZipAddFile outcome as
                    // text, with the request text passed as its first argument.
                    case 315:  
                        // ADD A ZIP FILE
                        info.strInfo = Convert.ToString(this.currentJob.ZipAddFile(request,false));
                        break;

                    case 316:  
                        // Set Dept
                        setProperty = "j_dept";
                        this.currentJob.ClsTypistCurrentJob.SetJobproperty(setProperty, Convert.ToInt32(request));
                        break;

                    case 317:  
                        // Set Jobtype
                        setProperty = "j_jobtype";
                        this.currentJob.ClsTypistCurrentJob.SetJobproperty(setProperty, Convert.ToInt32(request));
                        break;

                    // data1 is stored as the raw request text, with no length cap.
                    case 321:
                        // Set data1
                        setProperty = "j_data1";
                        this.currentJob.ClsTypistCurrentJob.SetJobproperty(setProperty, request);
                        break;
                }
                // Runs after every id, known or not. If this indexer read throws, the warning is
                // logged even though the property above was already set.
                string deptDesc = this.currentJob["j_dept"].ToString();
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Warning("Error in SetTypistJobProperties", ex);
            }
        }


        /// <summary>
        /// these commands can be used to retreive internal settings from the currently logged in 
        /// typist. From one typist to another these settings will not be correct. and at this 
        /// moment there is no way to read the profile records of other typists.
        /// expect that to change in the future.
        /// </summary>
        /// <param name="evId"></param>
        /// <param name="info"></param>
        private void GetTypistSettings(int eventId, clsObject info)
        {
            try
            {
                string request = info.strInfo;
                // Logs every settings request with its id and text before dispatching.
                Logger.Debug("GetTypistSettings eventId=" + eventId.ToString() + " request=" + request);

                // Ids from 100 to 199 without a case, such as 100 or 145 and up, leave strInfo as
                // the request text.
                switch (eventId)
                {
                    case 101:  //getTypistSetting::AllowedToAllocateToOtherTypists
                        // bool.ToString answers "True" or "False", capitalized, for every
                        // permission setting.
                        info.strInfo = this.clsTypistSettings.AllowedToAllocateToOtherTypists.ToString();
                        break;
                    
                    case 102:  //getTypistSetting::AllowedToAllocateToThemselves
                        info.strInfo = this.clsTypistSettings.AllowedToAllocateToThemselves.ToString();
                        break;
                    
                    case 103:  //getTypistSetting::AllowedToEditJobs
                        info.strInfo = this.clsTypistSettings.AllowedToEditJobs.ToString();
                        break;
                    
                    case 104:  //getTypistSetting::AllowedToEditSecurityCode
                        info.strInfo = this.clsTypistSettings.AllowedToEditSecurityCode.ToString();
                        break;
                    
                    case 105:  //getTypistSetting::AllowedToRejectJobs
                        info.strInfo = this.clsTypistSettings.AllowedToRejectJobs.ToString();
                        break;
                    
                    case 106:  //getTypistSetting::AllowedToSelectJobs
                        info.strInfo = this.clsTypistSettings.AllowedToSelectJobs.ToString();
                        break;
                    
                    case 107:  //getTypistSetting::AutoRefresh
                        info.strInfo = this.clsTypistSettings.AutoRefresh.ToString();
                        break;
                    
                    case 108:  //getTypistSetting::ConfirmEndJobCommands
                        info.strInfo = this.clsTypistSettings.ConfirmEndJobCommands.ToString();
                        break;
                    
                    case 109:  //getTypistSetting::FastRewind
                        info.strInfo = this.clsTypistSettings.FastRewind.ToString();
                        break;
                    
                    case 110:  //getTypistSetting::hWnd
                        info.strInfo = this.clsTypistSettings.hWnd.ToString();
                        break;
                    
                    case 111:  //getTypistSetting::InternetUserName
                        info.strInfo = this.clsTypistSettings.InternetUserName.ToString();
                        break;
                    
                    case 112:  //getTypistSetting::Language
                        info.strInfo = this.clsTypistSettings.Language.ToString();
                        break;
                    
                    case 113:  //getTypistSetting::LicensedTo
                        // LicensedTo and Version are method calls on the settings object, unlike
                        // the properties around them.
                        info.strInfo = this.clsTypistSettings.LicensedTo().ToString();
                        break;
                    
                    case 114:  //getTypistSetting::MainFormHeight
                        info.strInfo = this.clsTypistSettings.MainFormHeight.ToString();
                        break;
                    
                    case 115:  //getTypistSetting::MainFormLeft
                        info.strInfo = this.clsTypistSettings.MainFormLeft.ToString();
                        break;
                    
                    case 116:  //getTypistSetting::MainFormWidth
                        info.strInfo = this.clsTypistSettings.MainFormWidth.ToString();
                        break;
                    
                    case 117:  // getTypistSetting::MainFormTop
                        info.strInfo = this.clsTypistSettings.MainformTop.ToString();
                        break;
                    
                    case 118:  // getTypistSetting::NewWorkNotification
                        info.strInfo = this.clsTypistSettings.NewWorkNotification.ToString();
                        break;
                    
                    case 119:  // getTypistSetting::NormalRewind
                        info.strInfo = this.clsTypistSettings.NormalRewind.ToString();
                        break;
                    
                    case 120:  //getTypistSetting::OnLine
                        info.strInfo = this.clsTypistSettings.OnLine.ToString();
                        break;
                    
                    case 121:  //getTypistSetting::PauseRewind
                        info.strInfo = this.clsTypistSettings.PauseRewind.ToString();
                        break;
                    
                    case 122:  //getTypistSetting::PlaybarLeft
                        info.strInfo = this.clsTypistSettings.PlaybarLeft.ToString();
                        break;
                    
                    case 123:  //getTypistSetting::PlaybarTop
                        info.strInfo = this.clsTypistSettings.PlaybarTop.ToString();
                        break;
                    
                    case 124:  //getTypistSetting::PreviewSeconds
                        info.strInfo = this.clsTypistSettings.PreviewSeconds.ToString();
                        break;
                    
                    case 125:  //getTypistSetting::RefreshInterval
                        info.strInfo = this.clsTypistSettings.RefreshInterval.ToString();
                        break;
                    
                    case 126:  //getTypistSetting::Speed
                        info.strInfo = this.clsTypistSettings.Speed.ToString();
                        break;
                    
                    case 127:  //getTypistSetting::SpeechRecognitionCorrectionHighlighting
                        // This value comes from the application's saved settings
                        // (Properties.Settings.Default), not from the typist settings object.
                        info.strInfo = DrabeTia.Client.Properties.Settings.Default.SpeechRecognitionCorrectionHighlighting.ToString();
                        break;
                    
                    case 128:  //getTypistSetting::UploadURL
                        info.strInfo = this.clsTypistSettings.UploadURL.ToString();
                        break;
                    
                    case 129:  //getTypistSetting::UserId
                        info.strInfo = this.clsTypistSettings.UserId.ToString();
                        break;
                    
                    case 130:  //getTypistSetting::UserName
                        info.strInfo = this.clsTypistSettings.UserName.ToString();
                        break;
                    
                    case 131:  //getTypistSetting::UserWorkingDirectory
                        info.strInfo = this.clsTypistSettings.UserWorkingDirectory.ToString();
                        break;
                    
                    case 132:  //getTypistSetting::Version
                        info.strInfo = this.clsTypistSettings.Version().ToString();
                        break;
                    
                    case 133:  //getTypistSetting::Volume
                        info.strInfo = this.clsTypistSettings.Volume.ToString();
                        break;
                    
                    case 134:  //getTypistSetting::DrabeTiaURL
                        info.strInfo = this.clsTypistSettings.DrabeTiaURL.ToString();
                        break;
                    
                    case 135:  //getTypistSetting::WordProcessor
                        info.strInfo = this.clsTypistSettings.WordProcessor.ToString();
                        break;
                    
                    case 136:  //getTypistSetting::WorkingDirectory
                        info.strInfo = this.clsTypistSettings.WorkingDirectory.ToString();
                        break;
                    
                    case 137:  //getTypistSetting::Volume - now setable
                        // Id 137 both sets and reads. Empty text only reads. "7" sets 7 and
                        // replies "7". Text that fails to parse, like "loud", sets the default 5
                        // and replies "5".
                        if (request.Length > 0)
                        {
                            int volumeValue = 5;
                            try
                            {
                                volumeValue = Convert.ToInt32(request);
                            }
                            catch
                            {
                            }
                            this.clsTypistSettings.Volume = volumeValue;
                        }
                        // The reply is always the volume as stored after any change.
                        info.strInfo = this.clsTypistSettings.Volume.ToString();
                        break;

                    case 138: /* Checks whether datasource in null or not*/
                        {
                            // Replies "0" when the form's data source is null and "1" otherwise.
                            if (this.formMain.IsDataSourceNull())
                            {
                                info.strInfo = "0";
                            }
                            else
                            {
                                info.strInfo = "1";
                            }
                            break;
                        }

                    case 139: /* Check Is Queue Refreshed */
                        {
                            // Ids 139 and 140 return the same IsQueueRefreshed flag.
                            info.strInfo = this.formMain.IsQueueRefreshed.ToString();
                            break;
                        }

                    case 140:
                        {
                            info.strInfo = this.formMain.IsQueueRefreshed.ToString();
                            break;
                        }


                    case 141: /* Check Is Complete Job Request Complete */
                        {
                            // Reports the form's IsCompleteJobRequestComplete flag, for example to
                            // poll after command 17.
                            info.strInfo = this.formMain.IsCompleteJobRequestComplete.ToString();
                            break;
                        }

                    case 142: /* is a Job Loaded */
                        {
                            // No null check on currentJob here, so a missing job throws and is
                            // logged, leaving the request text as the reply. The reply is
                            // lower-case "true" or "false".
                            if (this.currentJob.IsJobLoaded)
                            {
                                info.strInfo = "true";
                            }
                            else
                            {
                                info.strInfo = "false";
                            }
                            break;
                        }

                    case 143: /* hasLoginSucceeded */
                        {
                            // hasLogonSucceeded is a method on the form; its bool result becomes
                            // "True" or "False".
                            info.strInfo = this.formMain.hasLogonSucceeded().ToString();
                        }
                        break;
                    case 144: /* FacilityUserName */
                        {
                            // FacilityUserName comes from the typist settings, like the other
                            // properties.
                            info.strInfo = this.clsTypistSettings.FacilityUserName.ToString();
                        }
                        break;

                }
            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Warning("Error in GetTypistSettings", ex);
            }
        }


        /// <summary>
        /// These functions get the current job properties from the Type that has just logged in. 
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="info"></param>
        private void GetTypistJobProperties(int eventId, clsObject info)
        {
            try
            {
                string request = info.strInfo;
                // Logs each job-property request with its id and text.
                Logger.Debug("GetTypistJobProperties eventId=" + eventId.ToString() + " request=" + request);

                // Id 237 skips the guards because it reports whether a job is loaded; every other
                // id needs a job object, a playbar and a loaded job, or returns with strInfo
                // unchanged.
                if (eventId != 237)
                {
                    if (this.currentJob == null)
                    {
                        return;
                    }

                    if (this.currentJob.TypistPlaybar == null)
                    {
                        return;
                    }

                    if (!this.currentJob.IsJobLoaded)
                    {
                        return;
                    }
                }


                // Ids from 200 to 299 without a case leave the request text as the reply.
                switch (eventId)
                {
                    case 201:  //getTypistJobProperties::Department
                        // Department, Author and Jobtype take a column name and look up that field
                        // of the job's linked record.
                        info.strInfo = this.currentJob.Department("d_desc").ToString();
                        break;
                    
                    case 202:  //getTypistJobProperties::Author eMail
                        info.strInfo = this.currentJob.Author("a_email").ToString();
                        break;
                    
                    case 203:  //getTypistJobProperties::Author Fax
                        info.strInfo = this.currentJob.Author("a_fax").ToString();
                        break;
                    
                    case 204:  //getTypistJobProperties::Author Id
                        info.strInfo = this.currentJob.Author("a_id").ToString();
                        break;

                    case 205:  //getTypistJobProperties::Author Mobile
                        info.strInfo = this.currentJob.Author("a_mobile").ToString();
                        break;
                    
                    case 206:  //getTypistJobProperties::Author Name
                        info.strInfo = this.currentJob.Author("a_name").ToString();
                        break;
                    
                    case 207:  //getTypistJobProperties::Author Notes
                        info.strInfo = this.currentJob.Author("a_notes").ToString();
                        break;
                    
                    case 208:  //getTypistJobProperties::Author Pager
                        info.strInfo = this.currentJob.Author("a_pager").ToString();
                        break;
                    
                    case 209:  //getTypistJobProperties::Author Work Phone        
                        info.strInfo = this.currentJob.Author("a_wphone").ToString();
                        break;
                    
                    case 210:  //getTypistJobProperties::Author Title     
                        info.strInfo = this.currentJob.Author("a_title").ToString();
                        break;
                    
                    case 211:  //getTypistJobProperties::Current Postion within the file    
                        // The job indexer reads a column of the current job record by name; a
                        // missing column or null value throws and is logged.
                        info.strInfo = this.currentJob["j_curpos"].ToString();
                        break;
                    
                    case 212:  //getTypistJobProperties::Template Used    
                        // Macro is returned as-is, without a ToString call.
                        info.strInfo = this.currentJob.Macro;
                        break;
                    
                    case 213:  //getTypistJobProperties::Is file available (1if true)    
                        // Checks by job number whether the audio file is present, answering "1" or
                        // "0".
                        if (this.formMain.AudioFileExists(this.currentJob.JobNumber))
                        {
                            info.strInfo = "1";
                        }
                        else
                        {
                            info.strInfo = "0";
                        }
                        break;
                    
                    case 214:  //getTypistJobProperties::Last Updated    
                        info.strInfo = this.currentJob["j_lastupdated"].ToString();
                        break;
                    
                    case 215:  //getTypistJobProperties::Length    
                        info.strInfo = this.currentJob["j_length"].ToString();
                        break;
                    
                    case 216:  //getTypistJobProperties::Job Notes    
                        info.strInfo = this.currentJob["j_notes"].ToString();
                        break;
                    
                    case 217:  //getTypistJobProperties::Job Number    
                        info.strInfo = this.currentJob["j_jnumber"].ToString();
                        break;
                    
                    case 218:  //getTypistJobProperties::OnHold Indicator    
                        info.strInfo = this.currentJob["j_onhold"].ToString();
                        break;
                    
                    case 219:  //getTypistJobProperties::Job Print Key 
                        info.strInfo = this.currentJob["j_prkey"].ToString();
                        break;
                    
                    case 220:  //getTypistJobProperties::Job Priority    
                        info.strInfo = this.currentJob["j_priority"].ToString();
                        break;
                    
                    case 221:  //getTypistJobProperties::Retranscription Date    
                        info.strInfo = this.currentJob["j_redate"].ToString();
                        break;
                    
                    case 222:  //getTypistJobProperties::Flagged for Retranscription    
                        info.strInfo = this.currentJob["j_review"].ToString();
                        break;
                    
                    case 223:  //getTypistJobProperties::SRCheck Complete    
                        info.strInfo = this.currentJob.SRCheckComplete.ToString();
                        break;
                    
                    case 224:  //getTypistJobProperties::SRCheck Correction Text    
                        // The correction text is stored as RTF and returned as plain text; invalid
                        // RTF makes the conversion throw, which is logged.
                        info.strInfo = ConvertRTFtoText(this.currentJob.SRCorrectionText);
                        break;
                    
                    case 225:  //getTypistJobProperties::SRCheck Status    
                        info.strInfo = this.currentJob["j_srstatus"].ToString();
                        break;
                    
                    case 226:  //getTypistJobProperties::SRCheck Text    
                        // Ids 226, 235, 239, 240 and 241 always answer with an empty string.
                        info.strInfo = string.Empty;
                        break;
                    
                    case 227:  //getTypistJobProperties::Job Status    
                        info.strInfo = this.currentJob["j_status"].ToString();
                        break;
                    
                    case 228:  //getTypistJobProperties::Job Status Date    
                        info.strInfo = this.currentJob["j_stdate"].ToString();
                        break;
                    
                    case 229:  //getTypistJobProperties::Job Type Description        
                        info.strInfo = this.currentJob.Jobtype("jt_desc").ToString();
                        break;
                    
                    case 230:  //getTypistJobProperties::Job Type Key    
                        info.strInfo = this.currentJob["j_jobtype"].ToString();
                        break;
                    
                    case 231:  //getTypistJobProperties::Typing Time in Seconds    
                        // The whole seconds typed in total: for 2 minutes 5 seconds it gives "125".
                        info.strInfo = ((int)this.currentJob.TotalTypingTime.TotalSeconds).ToString();
                        break;
                    
                    case 232:  //getTypistJobProperties::job User1-4 
                        //0 in the string contains user  row 1
                        int iUser = Convert.ToInt32(request) + 1;
                        // The request is a zero-based index: "0" reads "j_user1" and "3" reads
                        // "j_user4". Non-numeric text throws and is logged.
                        info.strInfo = this.currentJob["j_user" + iUser.ToString()].ToString();
                        break;
                    
                    case 233:  //getTypistJobProperties::Job Type Description udesc1-8 
                        // The request text is appended to the column name, so "3" reads
                        // "jt_udesc3".
                        info.strInfo = this.currentJob.Jobtype("jt_udesc" + request).ToString();
                        break;
                    
                    case 234:  //getTypistJobProperties::Job Type utypes1-8 
                        // Same pattern: "5" reads the job type's "jt_utype5" column.
                        info.strInfo = this.currentJob.Jobtype("jt_utype" + request).ToString();
                        break;
                    
                    case 235:
                        info.strInfo = string.Empty;
                        break;

                    case 236: /* Check whether the grid is loaded in advanced queue */
                        // A null data source answers "0". A loaded grid answers "1". A non-null
                        // source with gridLoaded false leaves strInfo as the request text.
                        if (this.formMain.IsDataSourceNull())
                        {
                            info.strInfo = "0";
                        }
                        else
                        {
                            if (this.formMain.gridLoaded)
                            {
                                info.strInfo = "1";
                            }
                        }
                        break;
                    case 237: /* Job is Loading */
                        // The guards were skipped for this id, so a null currentJob throws here
                        // and is logged. Otherwise the reply is "1" for a loaded job and "0"
                        // otherwise.
                        if (!this.currentJob.IsJobLoaded)
                        {
                            info.strInfo = "0";
                        }
                        else
                        {
                            info.strInfo = "1";
                        }
                        break;
                    case 238:  //getTypistJobProperties::Department
                        // Returns the department key; id 201 returns the department description
                        // instead.
                        info.strInfo = this.currentJob["j_dept"].ToString();
                        break;
                    case 239:  //getTypistJobProperties::GetFileInfo:doc
                        info.strInfo = string.Empty;
                        break;
                    case 240:  //getTypistJobProperties::GetFileInfo:mp2
                        info.strInfo = string.Empty;
                        break;
                    case 241:  //getTypistJobProperties::GetFileInfo:other
                        info.strInfo = string.Empty;
                        break;
                    case 242:  //getTypistJobProperties::J_DATA1
                        // The cast needs a string; a value of another type throws
                        // InvalidCastException, which is logged.
                        info.strInfo = (string)(this.currentJob.ClsTypistCurrentJob.GetJobproperty("J_DATA1"));
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure in a lookup leaves strInfo at whatever it last held, usually the
                // request text.
                DrabeTia.Libraries.Diagnostics.Logger.Warning("Error in GetTypistJobProperties", ex);
            }
        }

        /// <summary>
        /// Only for Internal Use
        /// </summary>
        /// <param name="rtfText"></param>
        /// <returns></returns>
        private string ConvertRTFtoText(string rtfText)
        {
            // A RichTextBox parses the RTF and its Text property yields the plain text. Setting
            // Rtf to text that is not valid RTF throws an ArgumentException, which the caller
            // catches.
            RichTextBox richTextBox = new RichTextBox();
	        richTextBox.Rtf = rtfText;
	        return richTextBox.Text;
        }


        /// <summary>
        /// Only for Internal Use!
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private static bool ConvertToBoolean(string info)
        {
            // Only "1", "-1" or "true" in any letter case give true; "yes" or "0" give false. A
            // null argument throws inside the try and also gives false.
            try
            {

                if (info.CompareTo("1") == 0 || info.CompareTo("-1") == 0 || info.ToLower().CompareTo("true") == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// converts the string info passed to the necessary length 
        /// </summary>
        /// <param name="info">value to convert</param>
        /// <param name="len">length to adjust to</param>
        /// <returns></returns>
        private static string SetMaxStringLength(string info, int len)
        {
            // Returns text no longer than len. For example, ("abcdef", 4) gives "abcd" and ("abc",
            // 4) gives "abc". Null input or a negative len lands in the catch and gives an empty
            // string.
            try
            {
                if (info.Length <= len)
                    return info;
                 return info.Substring(0, len);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// figures out what request through WIScMD was made
        /// </summary>
        /// <param name="evId">code to respond to</param>
        /// <param name="info"></param>
        private void clsWsiEvents_wsGetData(int evId, ref clsObject Info)
        {
            // Routes by id range: 5 goes to ProcessCommand, 120 to GetTypistSettings, 215 to
            // GetTypistJobProperties and 305 to SetTypistJobProperties. Ids of 400 and above are
            // ignored, and negative ids reach ProcessCommand but match no case.
            try
            {

                if (evId   <    100)
                {
                    // Only ProcessCommand takes Info by ref; the other three handlers receive it
                    // as a plain argument and set strInfo on that object.
                    ProcessCommand(evId, ref Info);
                } // evId
                else if (evId   <    200)
                {
                    this.GetTypistSettings(evId, Info);
                }
                else if (evId   <    300)
                {
                    this.GetTypistJobProperties(evId, Info);
                }
                else if (evId   <    400)
                {
                    this.SetTypistJobProperties(evId, Info);
                }
            }
            catch (Exception ex)
            {
                // A last catch so that no exception escapes back into the COM event source that
                // raised wsGetData.
                DrabeTia.Libraries.Diagnostics.Logger.Warning("Error in clsWsiEvents_wsGetData", ex);
            }
        } // clsWsiEvents_wsGetData
    } // RemoteControl
} // DrabeTia.Client
