/*
 * Imports the audio files ticked in the form's list, one at a time on a background worker,
 * reporting each stage to the progress form. Each file is validated, converted to a compressed
 * form when it is a DSS-family or wav recording, and uploaded; the server's job number then drives
 * the BlackBerry file move. Successes leave the shared audioFiles list, while failures stay in it
 * and are collected into a list that the results form shows at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DrabeTia.Libraries.Diagnostics;

namespace ImportToMobileWebServiceAddIn
{
    public partial class FormImport
    {
        /// <summary>
        /// Runs on the background worker: each file ticked for import is checked, made into a vox
        /// (a DSS/DS2 recording through its wav, a wav directly; other files go as they are),
        /// uploaded in chunks and made a job by the mobile web service. Imported files leave the
        /// list (and the device, when asked); the files that failed are listed to the user.
        /// Returns true when every file was imported.
        /// </summary>
        private bool ImportFiles()
        {
            List<FailedImport> failedImports = new List<FailedImport>();
            // The selection is copied to its own list because audioFiles.Remove runs inside the
            // loop, and removing from the collection being enumerated would break the enumeration.
            List<AudioFile> filesToImport = audioFiles.Cast<AudioFile>().Where(file => file.ImportFile).ToList();

            _progressForm.SetNumberOfJobs(filesToImport.Count);

            foreach (AudioFile audioFile in filesToImport)
            {
                _progressForm.SetProgressingJob(audioFile.FileName);
                // Declared outside the try so that the finally block can delete any temporary
                // file, whichever path leaves the iteration.
                string tempFilename = string.Empty;
                try
                {
                    // Cancellation is checked before any work and again after conversion; break
                    // skips every remaining file, but the finally block still runs for the current
                    // one.
                    if (isCancellationPending(ref failedImports, audioFile, tempFilename))
                        break;

                    if (!IsValid(audioFile, ref failedImports))
                    {
                        _progressForm.CurrentJobProgress(JobImportStatus.Error);
                        continue;
                    }
                    _progressForm.CurrentJobProgress(JobImportStatus.PreChecksCompleted);

                    string wavFile = string.Empty;
                    if (isDSSFile(audioFile.FileExtension))
                    {
                        // If either call returns false, the exception thrown here is caught below,
                        // and the file is recorded as failed with this message.
                        if (!GetDSSObject() || !_dss.ReadHeader(audioFile.FilePath))
                            throw new Exception("Failed to read the header of " + audioFile.FileName);

                        if (_dss.IsEncrypted)
                        {
                            wavFile = DecryptToWav(audioFile);
                            _progressForm.CurrentJobProgress(JobImportStatus.Decrypted);
                        }
                        else
                            wavFile = ConvertToWav(audioFile);
                    }
                    else if (audioFile.FileExtension.Equals(".wav", StringComparison.OrdinalIgnoreCase))
                        wavFile = audioFile.FilePath;

                    // wavFile stays empty for files that are neither DSS-family nor wav, so those
                    // are uploaded unchanged from their own path.
                    if (wavFile.Length > 0)
                    {
                        // Speex is used when it is forced by _AlwaysUseSpeex or when isPCM16KFile
                        // accepts the wav; otherwise GSM is used. An intermediate wav is deleted
                        // only when conversion made it, never when it is the user's own file.
                        tempFilename = (_AlwaysUseSpeex || isPCM16KFile(wavFile)) ? ConvertWavToSpeexFile(wavFile) : ConvertToGSM(wavFile, audioFile);
                        if (wavFile != audioFile.FilePath)
                            TryToDelete(wavFile);
                        audioFile.FilePathAndNameToExport = tempFilename;
                    }
                    else
                        audioFile.FilePathAndNameToExport = audioFile.FilePath;
                    _progressForm.CurrentJobProgress(JobImportStatus.Converted);

                    if (isCancellationPending(ref failedImports, audioFile, tempFilename))
                        break;

                    string jobNumber = string.Empty;
                    string uploadFailure = string.Empty;
                    // An upload failure reports its reason through uploadFailure instead of
                    // throwing, so it is recorded here and the loop moves on to the next file.
                    if (!UploadToServer(audioFile, ref jobNumber, ref uploadFailure))
                    {
                        failedImports.Add(new FailedImport { File = audioFile.FileName, Reasons = uploadFailure });
                        _progressForm.CurrentJobProgress(JobImportStatus.Error);
                        continue;
                    }
                    _progressForm.CurrentJobProgress(JobImportStatus.Uploaded);
                    Logger.Info("{0} imported as job {1}", audioFile.FileName, jobNumber);

                    // This runs only after a successful upload because the move needs the job
                    // number the server returned.
                    if (_blackberry.isBlackberryFile(audioFile.FilePath))
                        _blackberry.MoveBlackberryFile(audioFile.FilePath, jobNumber);

                    if (audioFile.RemoveAfterImport)
                        TryToDelete(audioFile.FilePath);

                    // Only imported files are removed, so failed ones stay in the list, still
                    // ticked, for another attempt.
                    audioFiles.Remove(audioFile);
                    _progressForm.CurrentJobProgress(JobImportStatus.Completed);
                }
                catch (Exception exception)
                {
                    // Any exception, from header reading, conversion or elsewhere, fails only the
                    // current file; the loop continues with the next one.
                    Logger.Error(string.Format("Failed to import {0}", audioFile.FileName), exception);
                    failedImports.Add(new FailedImport { File = audioFile.FileName, Reasons = exception.Message });
                    _progressForm.CurrentJobProgress(JobImportStatus.Error);
                }
                finally
                {
                    TryToDelete(tempFilename);
                }
            }

            // This runs after the loop ends normally or by cancellation, so BlackBerry temp files
            // are cleaned up either way.
            _blackberry.CleanupBlackberryTempFiles();
            _progressForm.ImportingComplete(string.Empty);

            if (failedImports.Count > 0)
            {
                _resultsForm.Initialize(failedImports);
                // The results form is shown modally over the progress form, so the method waits
                // here until the user closes it.
                _resultsForm.ShowDialog(_progressForm);
            }
            return failedImports.Count == 0;
        }
    }
}
