namespace DrabeTia.Libraries.Utility
{
    using System.Diagnostics;

    public class ProcessHelper
    {
        /// <summary>
        /// Creates a process with the specified filename, arguments, and time out. 
        /// This method call will block until the process has completed,
        ///  exitCode and output is obtained.
        /// </summary>
        /// <param name="fileName">
        /// Name of the file of the process, the remaining part of the 
        /// string is assumed to be parameters of the process.
        /// </param>
        /// <param name="arguments">Arguments of the process.</param>
        /// <param name="exitCode">Returned exit code from the process.</param>
        /// <param name="output">Returned output from the process.</param>
        public static void CreateProcess(string fileName, string arguments, out int exitCode, out string output)
        {
            // int.MinValue is the marker below for waiting with no time limit.
            CreateProcess(fileName, arguments, int.MinValue, out exitCode, out output);
        }

        /// <summary>
        /// Creates a process with the specified filename, arguments, and time out. 
        /// This method call will block until the process has completed or time out expires. 
        /// At the point, the process is killed if it still hasn't exited,
        /// exitCode and output is obtained.
        /// </summary>
        /// <param name="fileName">
        /// Name of the file of the process, the remaining part of
        /// the string is assumed to be parameters of the process.
        /// </param>
        /// <param name="arguments">Arguments of the process.</param>
        /// <param name="timeOutInSeconds">Time out command for the process.</param>
        /// <param name="exitCode">The returned exit code from the process.</param>
        /// <param name="output">The returned std output from the process.</param>
        public static void CreateProcess(string fileName, string arguments, int timeOutInSeconds, out int exitCode, out string output)
        {
            Process process = null;

            try
            {

                ProcessStartInfo processStartInfo = new ProcessStartInfo(fileName, arguments);
				// UseShellExecute must be false for standard output to be redirected.
				processStartInfo.UseShellExecute = false;
				processStartInfo.RedirectStandardOutput = true;
				processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                process = Process.Start(processStartInfo);

                if (timeOutInSeconds == int.MinValue)
                {
                    // Output is read before the exit so a child that fills the pipe buffer
                    // is drained and this wait returns.
                    output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    exitCode = process.ExitCode;
                    return;
                }
                else
                {
                    // If the timeout expires, ExitCode throws because the process is still
                    // running, and the finally block kills it.
                    process.WaitForExit(timeOutInSeconds * 1000);
                }

                exitCode = process.ExitCode;
                output = process.StandardOutput.ReadToEnd();
            }
            finally
            {
                // Any process still running when an exception leaves the try block is killed
                // rather than left orphaned.
                if (process != null && !process.HasExited)
                {
                    process.Kill();
                }
            }
        }

        /// <summary>
        /// This method will start the process based on the filename and arguments 
        /// the method is dependent on the the file extension of the file name.
        /// </summary>
        /// <param name="fileName">
        /// Name of the file of the process, the remaining part of the string is assumed
        /// to be parameters of the process.		
        /// </param>
        /// <param name="arguments">Arguments of the process.</param>
        public static void CreateProcess(string fileName, string arguments)
        {
            Process process = null;

            try
            {
                // With the default UseShellExecute, fileName may be a document and the associated
                // program runs it.
                ProcessStartInfo processStartInfo = new ProcessStartInfo(fileName, arguments);

                process = Process.Start(processStartInfo);

                process.WaitForExit();
            }
            finally
            {
                if (process != null && !process.HasExited)
                {
                    process.Kill();
                }
            }
        }
    }
}
