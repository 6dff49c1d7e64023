/*
 * Tests MelderiaNetConnection on its own against a StandIn site, with no UI. It covers connecting
 * and the initial downloads, a refused password, answering the site's ping, reconnecting after a
 * disconnect, and dropping the link after a silence. Status is read right after site.Connect
 * returns, and StandIn.WaitFor is used where a status change comes later.
 */
using System.Threading;
using NnmMessaging.Connections;
using Xunit;

namespace Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void ConnectReachesConnectedWithTheSiteNumberAfterInitialDownloads()
        {
            using (StandIn site = new StandIn())
            {
                MelderiaNetConnection con = site.Connect(site.Site.Password);
                Assert.Equal(MelderiaNetConnection.NncStatus.Connected, con.Status);
                Assert.True(con.DoInitialDownloads());
                // LastKnownSiteNum is filled from the initial downloads and must match the site's
                // configured id.
                Assert.Equal(site.Site.Config.LOCAL_SITE_ID, con.LastKnownSiteNum);
                con.Disconnect();
            }
        }

        [Fact]
        public void WrongPasswordEndsUnauthorized()
        {
            using (StandIn site = new StandIn())
            {
                MelderiaNetConnection con = site.Connect("wrong");
                Assert.Equal(MelderiaNetConnection.NncStatus.Unauthorized, con.Status);
                Assert.False(con.IsAuthenticated);
            }
        }

        [Fact]
        public void PingFromTheSiteIsAnsweredByAPongWithItsMessageId()
        {
            using (StandIn site = new StandIn())
            {
                // A short ping interval makes a ping arrive within the polling loop below, which
                // gives up after 100 polls of 50 ms, about 5 seconds.
                site.Site.PingIntervalMs = 300;
                MelderiaNetConnection con = site.Connect(site.Site.Password);
                XrtSite.Session s = site.Site.Sessions[0];
                for (int i = 0; i < 100 && s.LastPong == null; i++)
                {
                    Thread.Sleep(50);
                }
                Assert.NotNull(s.LastPong);
                // The pong must echo both the MessageId and the NanoSent of the ping it answers.
                Assert.Equal(s.LastPing.MessageId, s.LastPong.MessageId);
                Assert.Equal(s.LastPing.NanoSent, s.LastPong.NanoSent);
                con.Disconnect();
            }
        }

        [Fact]
        public void ReconnectAfterDisconnectGetsAccessWithTheNewToken()
        {
            using (StandIn site = new StandIn())
            {
                MelderiaNetConnection con = site.Connect(site.Site.Password);
                con.Disconnect();
                // Reconnect returning true is not yet Connected, so the status is awaited
                // separately.
                Assert.True(con.Reconnect());
                StandIn.WaitFor(con, MelderiaNetConnection.NncStatus.Connected);
                Assert.True(con.DoInitialDownloads());
                Assert.Equal(MelderiaNetConnection.NncStatus.Connected, con.Status);
                con.Disconnect();
            }
        }

        [Fact]
        public void SilenceLongerThanTheTimeoutEndsDisconnected()
        {
            using (StandIn site = new StandIn())
            {
                // Uses a 1000 ms timeout; once nothing arrives for longer than that, the status
                // must fall to Disconnected without any call.
                MelderiaNetConnection con = site.Connect(site.Site.Password, 1000);
                Assert.Equal(MelderiaNetConnection.NncStatus.Connected, con.Status);
                StandIn.WaitFor(con, MelderiaNetConnection.NncStatus.Disconnected);
                Assert.Equal(MelderiaNetConnection.NncStatus.Disconnected, con.Status);
                con.Disconnect();
            }
        }
    }
}
