using System;
using LANREVAN.ModularSetup;
using LANREVAN.Network;
using UnityEngine;
using static Example.Program;

namespace Example
{
    /// <summary>The game service (LANREVAN.Network): its address setting and a login attempt at the start. The game service
    /// stand-in (stubs/GameService) runs in-process on a free loopback port; it refuses every login (no licence).</summary>
    public static class NetworkScene
    {
        public static bool Run()
        {
            using var service = new GameService.Server(GameService.Server.FreePort());

            // The address setting: a StringVariable asset pointing at the service on this machine.
            var address = Asset<StringVariable>("Game Service Address");
            address.value = service.Address;

            var network = EngineHost.LoadAsset<NetworkDataSystem>("Game Service", system =>
            {
                Link(system, "gameServiceAddress", address);
                Field<StringReference>(system, "version").value = "1.0";
                Field<StringReference>(system, "gameIdentifier").value = "LANREVAN";
                Field<StringReference>(system, "userName").value = "trainee";
                Field<StringReference>(system, "password").value = "trainee-password";
                Field<IntReference>(system, "responseCodeSuccess").value = 200;
                Field<IntReference>(system, "responseCodeInvalidLicense").value = 424;
                Field<IntReference>(system, "retryRequestAmount").value = 3;
                Field<FloatReference>(system, "retryRequestDelay").value = 1f;
                Field<IntReference>(system, "heartBeatDelay").value = 30;
            });
            Console.WriteLine($"[{Time.time:0.00}s] '{network.name}' address setting '{address.name}': {network.GameServiceAddress}");

            bool answered = false;
            Event(network, "onLoginSuccess").AddListener(() => answered = true);
            Event(network, "onLoginFailed").AddListener(() => answered = true);
            Event(network, "onLoginSuccess").AddListener(() => Console.WriteLine($"[{Time.time:0.00}s] Login accepted"));
            Event(network, "onLoginFailed").AddListener(() => Console.WriteLine(
                $"[{Time.time:0.00}s] Login refused: response code {Field<IntReference>(network, "loginResponseCode").value}, " +
                $"login success {Field<BoolReference>(network, "loginSuccess").value}, no internet connection {Field<BoolReference>(network, "noInternetConnection").value}"));

            // The login menu logs in at its start, as its OnStart event is wired in the inspector.
            var menu = new GameObject("Login Menu");
            menu.SetActive(false);
            var onStart = menu.AddComponent<OnStartGameEvent>();
            onStart.OnStart.AddListener(() => Console.WriteLine($"[{Time.time:0.00}s] Start: '{network.name}' logs in"));
            onStart.OnStart.AddListener(network.Login);
            menu.SetActive(true);

            bool done = EngineHost.RunUntil(() => answered, 10f);
            return done && !Field<BoolReference>(network, "loginSuccess").value && Field<IntReference>(network, "loginResponseCode").value == 424;
        }

        static T Field<T>(object owner, string field) => (T)EngineHost.GetField(owner, field);
    }
}
