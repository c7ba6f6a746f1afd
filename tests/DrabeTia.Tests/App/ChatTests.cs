using System;
using System.Collections.Concurrent;
using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Core.Services;
using Drabetia.Dictation.Data.Requests;
using DrabeTia.Client.Chat;
using DrabeTia.Client.Resources;
using DrabeTia.Tests.DataProvider;
using DrabeTia.Tests.Settings;
using Microsoft.Win32;
using Xunit;

namespace DrabeTia.Tests.App
{
    /// <summary>Chat between the typists logged on, from the program's start.</summary>
    [Collection(TypistFixture.Collection)]
    public class ChatTests : IDisposable
    {
        private readonly TypistFixture typist = new TypistFixture();

        public void Dispose()
        {
            typist.Dispose();
        }

        [Fact]
        public void AMessageSentToALoggedOnTypistReachesThemAndTheirAnswerShows()
        {
            // The other typist's program (Ray Keyes, 102): its chat listens on a port of its own, and
            // it logs on to the server from there.
            var peerHost = "localhost:" + StandInServer.FreePort();
            // A second free port, so the program's chat and the peer's never share one.
            var programHost = "localhost:" + StandInServer.FreePort();
            // Collects what the peer receives, so the test can block with a timeout and needs no
            // polling.
            var received = new BlockingCollection<MessageReceivedEventArgs>();
            var peer = new Chat();
            peer.MessageReceived += (sender, e) => received.Add(e);
            ProgramHost program = null;
            try
            {
                // The peer is made available while ChatHost still holds its own host; ChatHost is
                // rewritten for the program only afterwards.
                modGeneralFunctions.WriteRegistryValue(peerHost, "ChatHost", TypistFixture.GeneralKey);
                peer.Status = Chat.ServerStatus.Available;
                Assert.Equal(Chat.ServerStatus.Available, peer.Status);
                var other = typist.Server.NewClient(string.Format("http://127.0.0.1:{0}/drabetia", typist.Server.Port));
                other.WsUserId = 102;
                other.WsPassword = "8765";
                // Logs Ray on with LoggedOnComputer set to the peer's host, so the server has Ray
                // logged on from there.
                using (var logon = other.GetRecordset(new AuthenticateParameters { DataFormat = DataFormat.wsDataFormatADO, RecordsetType = RecordsetType.wsRecordsetTypist, LoggedOnComputer = peerHost }))
                {
                    Assert.Equal(ServiceResultCode.Success, logon.ResultCode);
                }

                modGeneralFunctions.WriteRegistryValue(programHost, "ChatHost", TypistFixture.GeneralKey);
                program = ProgramHost.Start();
                Assert.Contains("Ray Keyes", program.WaitForChatUsers());
                program.SendChat("Ray Keyes", "Is job 1002 yours?");
                MessageReceivedEventArgs message;
                // Waits up to 30 seconds for the message to arrive.
                Assert.True(received.TryTake(out message, TimeSpan.FromSeconds(30)), "the message did not reach the other typist");
                Assert.Equal("Is job 1002 yours?", message.Message);
                Assert.Equal("Tess Typer", message.UserName);

                // Ray answers at the computer the server reports Tess logged on from, as Ray's
                // program lists her.
                string computer;
                using (var typists = other.GetRecordset(new GetDataQueryParameters { RecordsetType = RecordsetType.wsRecordsetTypistList, QueryParameters = "TRANS" }))
                {
                    // The filter keeps only Tess's row, so the field read next is the computer her
                    // program logged on from.
                    typists.ResultValue.Filter = "T_ID = 101";
                    computer = (string)typists.ResultValue.Fields["T_LOGGEDONCOMPUTER"].Value;
                }
                Assert.True(peer.SendMessage("Yes, typing it", "Ray Keyes", computer), "no chat at " + computer);
                // Waits until Ray's answer shows in the history; that history must also hold
                // Tess's sent message and no send error.
                var history = program.WaitForChatHistory("Ray Keyes - Yes, typing it");
                Assert.Contains("(SENT) Ray Keyes - Is job 1002 yours?", history);
                Assert.DoesNotContain(LangStrings.ChatErrorSendingMessage, history);
                Assert.True(program.Close(), "the program did not end when its window closed");
            }
            finally
            {
                ProgramHost.Leave(program);
                // Turns the peer's chat off again whether or not the test passed.
                peer.Status = Chat.ServerStatus.Unavailable;
                using (var general = Registry.CurrentUser.OpenSubKey(TypistFixture.GeneralKey, true))
                {
                    // The null check and the false argument let cleanup go on when the key or the
                    // value is missing.
                    general?.DeleteValue("ChatHost", false);
                }
            }
        }

        [Fact]
        public void ChatActiveSwitchesTheTypistsChatOffAndOn()
        {
            // Only a free port is needed here; no peer listens on it.
            modGeneralFunctions.WriteRegistryValue("localhost:" + StandInServer.FreePort(), "ChatHost", TypistFixture.GeneralKey);
            var program = ProgramHost.Start();
            try
            {
                // Chat starts with the typist's logon; Home > Chat Active shows it on.
                Assert.Equal("Chat Active: True Available", program.WaitForChatActive(true));
                // Each click flips the item, so two clicks bring chat back to where it started.
                program.Click("barCheckItemChatActive");
                Assert.Equal("Chat Active: False Unavailable", program.WaitForChatActive(false));
                program.Click("barCheckItemChatActive");
                Assert.Equal("Chat Active: True Available", program.WaitForChatActive(true));
            }
            finally
            {
                ProgramHost.Leave(program);
                using (var general = Registry.CurrentUser.OpenSubKey(TypistFixture.GeneralKey, true))
                {
                    general?.DeleteValue("ChatHost", false);
                }
            }
        }
    }
}
