using System;

using DrabeTia.Client.Import.DSSFileSupport.Olympus;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.Import.DSSFileSupport.Philips
{
    internal partial class PhilipsDSSSdk
    {
        /// <summary>
        /// Writes the decrypted recording as a wav file, asking for the password until it fits or
        /// none is given.
        /// </summary>
        public bool Decrypt(ref string TargetPath)
        {
            try
            {
                if (isDisposed || DPMControl == null)
                    return false;

                passwordFailed = false;
                string password;
                while (GetPassword(out password))
                {
                    if (DPMControl.DecryptFile(filePath, TargetPath, password))
                        return true;

                    passwordFailed = true;
                }
            }
            catch (Exception error)
            {
                Logger.Error("Exception in DrabeTia.Client.Import.DSSFileSupport.PhilipsDSSSdk.Decrypt", error);
            }

            return false;
        }

        /// <summary>
        /// A file recorded on an Olympus device goes through the Olympus DSS support.
        /// </summary>
        private void HandleOlympusFiles(string TargetPath)
        {
            using (var olympus = new OlympusDSSSdk())
            {
                if (!olympus.ReadHeader(filePath) || !olympus.ConvertToWave(TargetPath))
                    throw new InvalidOperationException("The Olympus DSS support could not convert " + filePath);
            }
        }

        private void HandlePhilipsFiles(string TargetPath)
        {
            if (!DPMControl.ConvertFile(filePath, TargetPath))
                throw new InvalidOperationException("The Philips file control could not convert " + filePath);
        }
    }
}
