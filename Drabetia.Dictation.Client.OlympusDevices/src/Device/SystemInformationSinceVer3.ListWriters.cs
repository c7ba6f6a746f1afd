/*
 * Writes the prompt, lock and active-entry settings and the entries of four lists from the device
 * data objects into this class's interface objects. Each scalar property is assigned in its own
 * try, so a failing assignment sets error but the following assignments still run. Each list loop
 * shares one try, so a throw stops only that list. The return value is therefore a single
 * pass/fail flag over many independent writes, and some of them may have taken effect even when
 * false is returned.
 */
using System;

using Drabetia.Hardware.Olympus.DeviceData;

namespace Drabetia.Hardware.Olympus.Device
{
    public partial class SystemInformationSinceVer3
    {
        // The writers of the list settings, the counterparts of their Get functions. Each returns
        // false when any write failed; the caller then skips Flush.

        private bool SetWorkTypeListData(WorkTypeList workTypeInfo)
        {
            // error only ever goes from false to true: every failure below sets it and nothing
            // clears it.
            bool error = false;

            try { worktypeListInterface.Prompt = (byte)workTypeInfo.promptSetting; }
            catch (Exception ex) { error = true; }

            try { worktypeListInterface.PromptLock = (byte)workTypeInfo.promptLockSetting; }
            catch (Exception ex) { error = true; }

            try { worktypeListInterface.ActiveWorktypeList = (byte)workTypeInfo.activeWorkTypeList; }
            catch (Exception ex) { error = true; }

            try { worktypeListInterface.WorktypeLockSetting = (byte)workTypeInfo.workTypeLockSetting; }
            catch (Exception ex) { error = true; }

            // A null name list skips the loop without counting as an error.
            if (workTypeInfo.workTypeNameList != null)
            {
                try
                {
                    // Bounded by both maxWorkTypeList and the array length; for example, capacity
                    // 5 with seven names writes indexes 0 to 4.
                    for (ushort i = 0; i < workTypeInfo.maxWorkTypeList && i < workTypeInfo.workTypeNameList.Length; i++)
                    {
                        // A null name is written as an empty string.
                        worktypeListInterface[i] = workTypeInfo.workTypeNameList[i] ?? "";
                    }
                }
                catch (Exception ex) { error = true; }
            }

            // SetOptionItemData runs whatever happened above, with maxWorkTypeList as its
            // capacity, and a false from it also marks the call failed.
            if (!SetOptionItemData(workTypeInfo, workTypeInfo.maxWorkTypeList))
            {
                error = true;
            }

            return !error;
        }

        private bool SetAuthorProfileListData(AuthorProfileList authorProfileInfo)
        {
            bool error = false;

            try { authorProfileListInterface.PromptSetting = (byte)authorProfileInfo.promptSetting; }
            catch (Exception ex) { error = true; }

            try { authorProfileListInterface.PromptLockSetting = (byte)authorProfileInfo.promptLockSetting; }
            catch (Exception ex) { error = true; }

            try { authorProfileListInterface.ActiveAuthorProfileListEntry = (byte)authorProfileInfo.activeAuthorProfileList; }
            catch (Exception ex) { error = true; }

            try { authorProfileListInterface.AuthorProfileLockSetting = (byte)authorProfileInfo.authorProfileLockSetting; }
            catch (Exception ex) { error = true; }

            if (authorProfileInfo.authorIDList != null)
            {
                try
                {
                    // The loop stops at numOfMaxAuthorProfileList or at the end of the array,
                    // whichever comes first.
                    for (ushort i = 0; i < authorProfileInfo.numOfMaxAuthorProfileList && i < authorProfileInfo.authorIDList.Length; i++)
                    {
                        string authorID = authorProfileInfo.authorIDList[i] ?? "";
                        // An ID that fails Device.CheckAuthorID against AUTHORID_MAX_LEN is not
                        // written. error is set, but continue moves on, so valid IDs after it are
                        // still written and only that slot is left untouched.
                        if (!Device.CheckAuthorID(authorID, AUTHORID_MAX_LEN))
                        {
                            error = true;
                            continue;
                        }
                        authorProfileListInterface[i] = authorID;
                    }
                }
                catch (Exception ex) { error = true; }
            }

            return !error;
        }

        private bool SetFolderPropertyListData(FolderPropertyList folderPropertyInfo)
        {
            bool error = false;

            // Folder properties are written only when the list exists, up to numOfEntry entries,
            // each narrowed to a byte.
            if (folderPropertyInfo.folderPropertyList != null)
            {
                try
                {
                    for (ushort i = 0; i < folderPropertyInfo.numOfEntry && i < folderPropertyInfo.folderPropertyList.Length; i++)
                    {
                        folderPropertyListInterface[i] = (byte)folderPropertyInfo.folderPropertyList[i];
                    }
                }
                catch (Exception ex) { error = true; }
            }

            return !error;
        }

        private bool SetFunctionButtonSettingData(FunctionButtonSetting functionButton)
        {
            bool error = false;

            try { functionButtonSettingInterface.SlideButtonTypeSetting = (byte)functionButton.slideButtonTypeSetting; }
            catch (Exception ex) { error = true; }

            try { functionButtonSettingInterface.SlideButtonTypeLockSetting = (byte)functionButton.slideButtonTypeLockSetting; }
            catch (Exception ex) { error = true; }

            try { functionButtonSettingInterface.FunctionButtonListLockSetting = (byte)functionButton.functionButtonListLockSetting; }
            catch (Exception ex) { error = true; }

            // Button IDs follow the same pattern, bounded by numOfFunctionButton; a null list is
            // not an error.
            if (functionButton.buttonIDList != null)
            {
                try
                {
                    for (ushort i = 0; i < functionButton.numOfFunctionButton && i < functionButton.buttonIDList.Length; i++)
                    {
                        functionButtonSettingInterface[i] = (byte)functionButton.buttonIDList[i];
                    }
                }
                catch (Exception ex) { error = true; }
            }

            return !error;
        }
    }
}
