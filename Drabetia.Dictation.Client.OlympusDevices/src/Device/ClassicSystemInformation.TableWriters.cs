/*
 * Copies alarm, timer and music playback settings and five string tables from the device data
 * objects into this class's interface objects, writing entry by entry through their indexers and
 * properties. Each writer runs its writes in one try block and turns any exception into a false
 * return. Writes made before the throw are not rolled back. The five string tables share
 * SetTableData, which receives the array, its capacity field and a lambda that does the indexed
 * write, so the bounds and null handling live in one place.
 */
using System;

using Drabetia.Hardware.Olympus.DeviceData;
using Enums = Drabetia.Hardware.Olympus.DeviceData.Enums;

namespace Drabetia.Hardware.Olympus.Device
{
    public partial class ClassicSystemInformation
    {
        // The writers of the tables and lists, the counterparts of their Get functions: false
        // means at least one write failed, and Flush is then skipped.

        private bool SetAlarmPlaybackInfoData(AlarmPlaybackInfo alarmInfo)
        {
            // result becomes true only when a write throws, and the method returns its inverse.
            bool result = false;
            try
            {
                // The loop runs to the lesser of numOfAlarmSetup and the array length:
                // numOfAlarmSetup 4 with three entries writes indexes 0 to 2. A null enableList
                // writes nothing and still returns true.
                for (ushort cntAlarm = 0; alarmInfo.enableList != null && cntAlarm < alarmInfo.numOfAlarmSetup && cntAlarm < alarmInfo.enableList.Length; cntAlarm++)
                {
                    this.alarmPlaybackInfoInterface[cntAlarm] = (byte)alarmInfo.enableList[cntAlarm];
                }
            }
            catch (Exception)
            {
                // The first exception ends the loop, so later entries are never attempted.
                result = true;
            }
            return !result;
        }

        private bool SetTimerRecordingInfoData(TimerRecordingInfo timerRecord)
        {
            bool result = false;
            try
            {
                // Same bounds as the alarm list, with maxTimer as the capacity; a null enableList
                // is a successful no-op.
                for (ushort cntTimer = 0; timerRecord.enableList != null && cntTimer < timerRecord.maxTimer && cntTimer < timerRecord.enableList.Length; cntTimer++)
                {
                    this.timerRecordingInfoInterface[cntTimer] = (byte)timerRecord.enableList[cntTimer];
                }
            }
            catch (Exception)
            {
                result = true;
            }
            return !result;
        }

        private bool SetMusicPlaybackInfoData(MusicPlaybackInfo musicPlayback)
        {
            bool result = false;
            try
            {
                // An unsupported play mode is left as the device has it.
                if (musicPlayback.musicPlayMode != Enums.PlayMode.UnSupport)
                {
                    // The enum value is passed as a ushort, while the two modes below are narrowed
                    // to bytes.
                    this.musicPlaybackInfoInterface.PlayMode = (ushort)musicPlayback.musicPlayMode;
                }
                this.musicPlaybackInfoInterface.RandomMode = (byte)musicPlayback.randomMode;
                this.musicPlaybackInfoInterface.EqualizerMode = (byte)musicPlayback.equalizerMode;
                // This loop has no null check and no capacity bound: every entry of
                // equalizerSettingList goes to the indexer, and a null list throws into the catch
                // after the modes above were already set.
                for (uint cnt = 0; cnt < musicPlayback.equalizerSettingList.Length; cnt++)
                {
                    this.musicPlaybackInfoInterface[cnt] = musicPlayback.equalizerSettingList[cnt];
                }
            }
            catch (Exception)
            {
                result = true;
            }
            return !result;
        }

        private bool SetCommentTableInfoData(CommentTableInfo commentTable)
        {
            // Each table writer passes its array, its capacity field and a lambda that stores one
            // string at an index.
            return SetTableData(commentTable.commentList, commentTable.maxComment, (cnt, text) => this.commentTableInfoInterface[cnt] = text);
        }

        private bool SetFolderTableInfoData(FolderTableInfo folderTable)
        {
            return SetTableData(folderTable.folderTemplateList, folderTable.maxFolderNameTemplate, (cnt, text) => this.folderTableInfoInterface[cnt] = text);
        }

        private bool SetAuthorIDTableData(AuthorIDTable authorIDInfo)
        {
            return SetTableData(authorIDInfo.authorIDList, authorIDInfo.maxAuthorID, (cnt, text) => this.authorIDTableInterface[cnt] = text);
        }

        private bool SetWorkTypeIDTableData(WorkTypeIDTable workTypeIDInfo)
        {
            return SetTableData(workTypeIDInfo.workTypeIDList, workTypeIDInfo.maxWorkTypeID, (cnt, text) => this.worktypeIDTableInterface[cnt] = text);
        }

        private bool SetOptionItemIDTableData(OptionItemIDTable optionItemInfo)
        {
            return SetTableData(optionItemInfo.optionItemIDList, optionItemInfo.maxOptionItem, (cnt, text) => this.optionItemIDTableInterface[cnt] = text);
        }

        /// <summary>
        /// Writes the entries of a table, up to its capacity.
        /// </summary>
        private static bool SetTableData(string[] entries, ushort max, Action<ushort, string> write)
        {
            bool result = false;
            try
            {
                // Writes the lesser of max and entries.Length entries: max 10 with 12 entries
                // writes 0 to 9, and max 10 with 4 entries writes 0 to 3. A null array or a max of
                // 0 writes nothing and returns true.
                for (ushort cnt = 0; entries != null && cnt < max && cnt < entries.Length; cnt++)
                {
                    // Null entries are sent as empty strings, so the writer never receives null.
                    write(cnt, entries[cnt] ?? "");
                }
            }
            catch (Exception)
            {
                // Any exception from the lambda ends the loop and yields false; earlier entries
                // stay written.
                result = true;
            }
            return !result;
        }
    }
}
