using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DrabeTia.Client;
using DrabeTia.Tests.Settings;
using Xunit;

namespace DrabeTia.Tests.App
{
    /// <summary>
    /// A job from the program's start to its end: the typist double-clicks it in the grid, the
    /// program checks it with the stand-in server, downloads it and opens the playbar on it; the
    /// playbar's buttons play it and end it. Job 1001 (4 seconds) is in typist 101's queue.
    /// </summary>
    [Collection(TypistFixture.Collection)]
    public class PlaybarTests : IDisposable
    {
        private readonly TypistFixture typist = new TypistFixture();

        public void Dispose()
        {
            typist.Dispose();
        }

        /// <summary>The job's row as the server keeps it.</summary>
        private Dictionary<string, object> ServerJob(int jobNumber)
        {
            using (var result = Task.Run(() => typist.Server.Client.GetJobRecordsetAsync(jobNumber)).Result)
            {
                var recordset = result.ResultValue;
                recordset.MoveFirst();
                var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                for (var i = 0; i < recordset.Fields.Count; i++)
                {
                    row[recordset.Fields[i].Name] = recordset.Fields[i].Value;
                }
                return row;
            }
        }

        /// <summary>Starts the program, opens the job from the grid and waits for its playbar.</summary>
        private static ProgramHost OpenJob(int jobNumber)
        {
            var program = ProgramHost.Start();
            program.WaitForJobs();
            program.DoubleClickJob(jobNumber);
            Assert.Equal(jobNumber, program.WaitForPlaybar());
            return program;
        }

        /// <summary>Saves the job for later (answering the confirmation) and closes the program.</summary>
        private static void SaveAndClose(ProgramHost program)
        {
            program.ClickPlaybar("buttonIncomplete", "Yes");
            program.WaitForPlaybarClosed();
            Assert.True(program.Close(), "the program did not end when its window closed");
        }

        [Fact]
        public void OpeningAJobChecksItDownloadsItAndShowsItsLengthOnThePlaybar()
        {
            var program = OpenJob(1001);
            try
            {
                // The pre-check passed and the job was downloaded: the server has it being typed.
                Assert.Equal((int)Job_Status.Being_typed, ServerJob(1001)["J_STATUS"]);
                Assert.Equal(new[] { "Job No. 1001 - Author: Dr Ann Baker", "0", "0:00:00 / 0:00:04" }, program.PlaybarState());
                SaveAndClose(program);
            }
            finally
            {
                ProgramHost.Leave(program);
            }
        }
    }
}
