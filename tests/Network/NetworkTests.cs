/*
 * Tests the network data system against a local game service on a free loopback port. The tests
 * cover a login refused by the licence check, retries when no service answers, heartbeats and
 * session expiry, logout, the playthrough calls, saving player data, and the version text. Network
 * loads the system asset with fixed settings: success code 200, licence code 424, three sends 0.5
 * s apart, and a heartbeat every second. Behind and StartHeartbeat use reflection to put the
 * system into the state a licensed login leaves. Tests then run host frames until an event counter
 * moves, and check the system's references and the sessions the service recorded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Explain;
using GameService;
using LANREVAN.ModularSetup;
using LANREVAN.Network;
using LANREVAN.SaveLoad;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Network
{
    /// <summary>The game service jobs against the stand-in in stubs/GameService, on a free loopback port.</summary>
    public class NetworkTests : Scene
    {
        /// <summary>
        /// xUnit builds a new test class instance for each test, so every test gets its own service
        /// on a fresh port, closed in Dispose.
        /// </summary>
        readonly Server service = new Server(Server.FreePort());

        public override void Dispose()
        {
            base.Dispose();
            service.Dispose();
        }

        /// <summary>
        /// With no address given, the system points at this test's service. Other tests pass an
        /// address where nothing listens, or one served by a recorder.
        /// </summary>
        NetworkDataSystem Network(string address = null) => EngineHost.LoadAsset<NetworkDataSystem>("Game Service", s =>
        {
            Get<StringReference>(s, "gameServiceAddress").value = address ?? service.Address;
            Get<StringReference>(s, "userName").value = "ada";
            Get<IntReference>(s, "responseCodeSuccess").value = 200;
            Get<IntReference>(s, "responseCodeInvalidLicense").value = 424;
            Get<IntReference>(s, "retryRequestAmount").value = 3;
            Get<FloatReference>(s, "retryRequestDelay").value = 0.5f;
            Get<IntReference>(s, "heartBeatDelay").value = 1;
        });

        /// <summary>
        /// Returns a counter for the named UnityEvent field on the system.
        /// </summary>
        static Func<int> On(NetworkDataSystem s, string e) => Count(Get<UnityEngine.Events.UnityEvent>(s, e));

        /// <summary>Behind the licence check: the system holds the session code a licensed login would have given it.</summary>
        string Behind(NetworkDataSystem s)
        {
            // The session is opened on the service directly and its code is returned, so tests can
            // look up service[session] afterwards.
            var session = service.OpenSession();
            Set(s, "sessionCode", session);
            return session;
        }

        /// <summary>The heartbeat loop, started as a successful login starts it.</summary>
        static void StartHeartbeat(NetworkDataSystem s) => Set(s, "heartbeatRoutine", s.coroutineRunner.StartCoroutine(
            (IEnumerator)typeof(NetworkDataSystem).GetMethod("DoHeartbeat", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(s, null)));

        [Fact]
        public void LoginIsRefusedByTheLicenceCheck()
        {
            var network = Network();
            Get<StringReference>(network, "apiKey").value = "any key";
            var failed = On(network, "onLoginFailed");
            var succeeded = On(network, "onLoginSuccess");

            network.Login();
            // Three more seconds run after the failure while the service's login count must stay
            // at 1. A licence refusal is not retried, unlike an unreachable service.
            Assert.True(EngineHost.RunUntil(() => failed() > 0));
            EngineHost.RunFor(3f);

            Assert.Equal(1, service.Logins);
            Assert.Equal(424, Get<IntReference>(network, "loginResponseCode").value);
            Assert.False(Get<BoolReference>(network, "loginSuccess").value);
            Assert.False(Get<BoolReference>(network, "noInternetConnection").value);
            Assert.False(Get<BoolReference>(network, "sessionActive").value);
            Assert.Equal("", Get<string>(network, "sessionCode"));
            Assert.Equal(0, succeeded());
            Assert.Equal(1, failed());
        }

        [Fact]
        public void LoginWithNoServiceFailsAfterTheRetries()
        {
            // A fresh free port with no listener means every send fails to connect.
            var network = Network($"http://127.0.0.1:{Server.FreePort()}/");
            var failed = On(network, "onLoginFailed");

            network.Login();
            Assert.True(EngineHost.RunUntil(() => failed() > 0));

            Assert.True(Get<BoolReference>(network, "noInternetConnection").value);
            Assert.False(Get<BoolReference>(network, "loginSuccess").value);
            // Sends at about 0, 0.5 and 1.0 s put the failure just past 1 s. The upper bound
            // allows for frame time.
            Assert.InRange(Time.realtimeSinceStartup, 1f, 1.2f); // three sends, 0.5 s apart
            Assert.Equal(1, failed());
        }

        [Fact]
        public void HeartbeatKeepsTheSessionUntilItIsLoggedOut()
        {
            var network = Network();
            var session = Behind(network);
            var ok = On(network, "onHeartBeatSuccess");
            var expired = On(network, "onHeartBeatExpired");
            StartHeartbeat(network);

            // With one heartbeat per second, 2.5 s gives two successful beats.
            EngineHost.RunFor(2.5f);
            Assert.Equal(2, ok());
            Assert.True(Get<BoolReference>(network, "sessionActive").value);

            // The same session logged out from another copy of the game.
            var other = Network();
            Set(other, "sessionCode", session);
            var loggedOut = On(other, "onLogoutSuccess");
            other.LogOut();
            Assert.True(EngineHost.RunUntil(() => loggedOut() > 0));
            Assert.True(Get<BoolReference>(other, "logoutSuccess").value);
            Assert.True(service[session].LoggedOut);

            // The third beat finds the session logged out and raises onHeartBeatExpired. Two
            // successes plus that expiry make the three beats the service counted. The count stays
            // at 3 for the remaining time, so no beat follows the expiry.
            EngineHost.RunFor(3f);
            Assert.Equal(2, ok());
            Assert.Equal(1, expired());
            Assert.False(Get<BoolReference>(network, "sessionActive").value);
            Assert.Equal(3, service[session].Heartbeats);

            // An ended session cannot be logged out again.
            var logoutFailed = On(network, "onLogoutFailed");
            // LogOut on the expired session is expected to fail.
            network.LogOut();
            Assert.True(EngineHost.RunUntil(() => logoutFailed() > 0));
            Assert.False(Get<BoolReference>(network, "logoutSuccess").value);
        }

        [Fact]
        public void LogOutStopsTheHeartbeat()
        {
            var network = Network();
            var session = Behind(network);
            var loggedOut = On(network, "onLogoutSuccess");
            StartHeartbeat(network);
            // After 1.5 s, one beat has been sent. Three more seconds after logout add none, so
            // the count stays at 1.
            EngineHost.RunFor(1.5f);

            network.LogOut();
            Assert.True(EngineHost.RunUntil(() => loggedOut() > 0));
            EngineHost.RunFor(3f);

            Assert.True(Get<BoolReference>(network, "logoutSuccess").value);
            Assert.True(service[session].LoggedOut);
            Assert.Equal(1, service[session].Heartbeats);
        }

        /// <summary>A service on the address that answers every call with success, keeping the bodies posted to Heartbeat.</summary>
        static HttpListener Recorder(string address, List<string> heartbeats)
        {
            // The accept loop runs on a background task while the listener is open. Only bodies
            // posted to /Heartbeat are kept, under a lock, because the test thread reads the same
            // list.
            var listener = new HttpListener { Prefixes = { address } };
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    if (context.Request.Url.AbsolutePath == "/Heartbeat") lock (heartbeats) heartbeats.Add(body);
                    // The fixed reply carries responseCode 200, which matches the system's success
                    // code, so every call succeeds.
                    context.Response.OutputStream.Write(Encoding.UTF8.GetBytes("{\"responseCode\":200,\"status\":\"ok\",\"instruction\":\"OK\"}"));
                    context.Response.Close();
                }
            });
            return listener;
        }

        [Fact]
        public void HeartbeatPostsItsOwnRequestWhileOtherCallsAreMade()
        {
            var address = $"http://127.0.0.1:{Server.FreePort()}/";
            var heartbeats = new List<string>();
            using var recorder = Recorder(address, heartbeats);
            var network = Network(address);
            Set(network, "sessionCode", "S-1");
            var saved = On(network, "onPlayerDataSaveSuccess");
            StartHeartbeat(network);

            // A save is posted while the heartbeat loop runs. Each recorded heartbeat body must
            // still hold only the heartbeat's own fields with session code S-1, never the save
            // text.
            network.SavePlayerData("mission 1");
            Assert.True(EngineHost.RunUntil(() => saved() > 0));
            EngineHost.RunFor(2.5f);

            lock (heartbeats)
            {
                // Two beats are expected, one each second, over the 2.5 s run.
                Assert.Equal(2, heartbeats.Count);
                Assert.All(heartbeats, body => Assert.Equal("{\"Version\":\"\",\"SessionCode\":\"S-1\"}", body));
            }
        }

        [Fact]
        public void ACallLeftUnansweredFailsWhileAnotherCallIsAnswered()
        {
            var port = Server.FreePort();
            var network = Network($"http://127.0.0.1:{port}/");
            var saved = On(network, "onPlayerDataSaveSuccess");
            var lost = On(network, "onInternetConnectionLost");
            var started = On(network, "onStartPlaythroughSuccess");

            network.SavePlayerData("mission 1"); // nothing answers yet: it sends again 0.5 s apart
            EngineHost.Frames(2);
            // A service started late on the same port answers the playthrough start. It is closed
            // when the using block ends, so the pending save's outcome is read only after that.
            using (var late = new Server(port))
            {
                Set(network, "sessionCode", late.OpenSession());
                network.StartPlaythrough();
                Assert.True(EngineHost.RunUntil(() => started() > 0));
            }
            // The wait accepts either event, so the next check can tell which one came.
            Assert.True(EngineHost.RunUntil(() => saved() + lost() > 0));

            // The unanswered save ends as a lost connection, not as a success.
            Assert.Equal((0, 1), (saved(), lost()));
        }

        [Fact]
        public void PlaythroughIsStartedStoredAndStopped()
        {
            var network = Network();
            var session = Behind(network);
            var started = On(network, "onStartPlaythroughSuccess");
            var stored = On(network, "onStorePlaythroughSuccess");
            var storeFailed = On(network, "onStorePlaythroughFailed");
            var stopped = On(network, "onStopPlaythroughSuccess");
            var progress = Asset<StringVariable>();
            progress.value = "mission 1";

            // The data set here is sent with StartPlaythrough, and the service stores it under the
            // returned playthroughCode.
            network.SetPlaythroughData(progress);
            network.StartPlaythrough();
            Assert.True(EngineHost.RunUntil(() => started() > 0));
            var code = Get<string>(network, "playthroughCode");
            Assert.Equal("mission 1", service[session].Playthroughs[code].Data);

            network.SavePlaythroughData("mission 2");
            Assert.True(EngineHost.RunUntil(() => stored() > 0));
            Assert.Equal("mission 2", service[session].Playthroughs[code].Data);

            // Stopping stores its final data, "done", and marks the playthrough stopped on the
            // service.
            network.StopPlaythrough("done");
            Assert.True(EngineHost.RunUntil(() => stopped() > 0));
            Assert.Equal("done", service[session].Playthroughs[code].Data);
            Assert.True(service[session].Playthroughs[code].Stopped);

            // A stopped playthrough takes no more progress.
            network.SavePlaythroughData("late");
            Assert.True(EngineHost.RunUntil(() => storeFailed() > 0));
            Assert.Equal("done", service[session].Playthroughs[code].Data);
            // The late store fails, so the store-success count stays at the single earlier save.
            Assert.Equal(1, stored());
        }

        [Fact]
        public void SavedGameIsStoredOnTheService()
        {
            var network = Network();
            var session = Behind(network);
            var saveText = Asset<StringVariable>("Save Game Data");
            var saveSystem = Asset<SaveSystem>();
            // Both the save system and the network system are pointed at the same variable, so the
            // text the save system writes is what the network sends.
            foreach (var reference in new[] { Get<StringReference>(saveSystem, "saveGameData"), Get<StringReference>(network, "saveGameData") })
            {
                reference.useConstant = false;
                reference.variable = saveText;
            }
            // onSaveGame calls the parameterless SavePlayerData, which is expected to post the
            // shared saveGameData text.
            Get<UnityEngine.Events.UnityEvent>(saveSystem, "onSaveGame").AddListener(network.SavePlayerData);
            var saved = On(network, "onPlayerDataSaveSuccess");

            saveSystem.SaveGame();
            Assert.True(EngineHost.RunUntil(() => saved() > 0));

            // This guards that the save system actually wrote text before the comparison with the
            // service's copy.
            Assert.NotEqual("", saveText.value);
            Assert.Equal(saveText.value, service[session].PlayerData);
        }

        [Fact]
        public void CallsWithoutASessionAreRefused()
        {
            // No session is set here, so all three calls must be refused. The wait ends once all
            // three failure events have fired.
            var network = Network();
            var saveFailed = On(network, "onPlayerDataSaveFailed");
            var startFailed = On(network, "onStartPlaythroughFailed");
            var logoutFailed = On(network, "onLogoutFailed");

            network.SavePlayerData("data");
            network.StartPlaythrough();
            network.LogOut();
            Assert.True(EngineHost.RunUntil(() => saveFailed() + startFailed() + logoutFailed() == 3));

            Assert.Equal("", Get<string>(network, "playthroughCode"));
            Assert.False(Get<BoolReference>(network, "logoutSuccess").value);
        }

        static string VersionText(ApplicationVersion version, NetworkDataSystem network, string production)
        {
            // A new player run starts with fresh statics, and the text is built once per run.
            ((StringBuilder)typeof(VersionInfoText).GetField("StringBuilder", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            var role = Asset<StringVariable>();
            role.value = "Trainer";
            var productionAddress = Asset<StringVariable>();
            productionAddress.value = production;
            var go = new GameObject("Version");
            // The Text goes on the same object before VersionInfoText. Its text is read straight
            // after Add, so the version component fills it as it is added.
            var text = Add<Text>(go);
            Add<VersionInfoText>(go, v =>
            {
                Set(v, "text", text);
                Set(v, "version", version);
                Set(v, "gameRole", role);
                Set(v, "productieServiceAddress", productionAddress);
                Set(v, "networkDataSystem", network);
            });
            return text.text;
        }

        [Fact]
        public void VersionInfoShowsVersionBranchAndAServiceOtherThanProduction()
        {
            var network = Network();
            var version = Asset<ApplicationVersion>();
            Set(version, "version", "1.4.2");
            Set(version, "branchName", "develop");
            Set(version, "commit", "a1b2c3d");

            // The string is built from the role, the version, ", branch (commit)", and a new line
            // with the service address. The address appears because it differs from the production
            // address passed in.
            Assert.Equal("Trainer 1.4.2, develop (a1b2c3d)" + Environment.NewLine + service.Address, VersionText(version, network, "https://production.invalid/"));
            Set(version, "branchName", "");
            // An empty branch drops the branch and commit part. A service address equal to
            // production drops the address line.
            Assert.Equal("Trainer 1.4.2", VersionText(version, network, service.Address));
            // A null version gives "UNKNOWN".
            Assert.Equal("UNKNOWN", VersionText(null, network, service.Address));
        }
    }
}
