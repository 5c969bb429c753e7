/*
 * Runs this game's login session against a remote game service: it posts JSON requests over HTTP
 * and turns each answer into shared variables and inspector-wired events. Login stores a session
 * code and starts a heartbeat coroutine that keeps the session alive. Playthrough, progress,
 * player-data and logout requests then send that session code back. Every request goes through
 * DoPostRequest, which retries connection failures and leaves the body in the shared postResponse
 * field. All coroutines run on coroutineRunner and share postData, postResponse, sessionCode and
 * playthroughCode, so StartPlaythrough must succeed before progress can be stored or stopped
 * against its playthroughCode.
 */
using System.Collections;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Serialization;

namespace LANREVAN.Network
{
	[CreateAssetMenu(menuName = "ScriptableObjects/Network/NetworkData System")]
	public class NetworkDataSystem : ModularSetup.SystemBase
	{
		/// <summary>
		/// Maps the encoding name "utf8", in any letter case, to Encoding.UTF8. Returning null for
		/// every other name or code page leaves those lookups to the other registered providers.
		/// </summary>
		private class Utf8EncodingProvider : EncodingProvider
		{
			/// <summary>
			/// Code-page lookups are never answered by this provider.
			/// </summary>
			public override Encoding GetEncoding(int codepage)
			{
				return null;
			}

			public override Encoding GetEncoding(string name)
			{
				// ToLower makes the match case-insensitive, so "UTF8" and "Utf8" resolve too.
				// Names with a dash such as "utf-8" return null here.
				if (name.ToLower() == "utf8")
				{
					return Encoding.UTF8;
				}

				return null;
			}
		}

		/// <summary>
		/// Yields null rather than throwing when no address reference is assigned.
		/// </summary>
		public string GameServiceAddress => gameServiceAddress?.value;

		[Header("Game Service Settings")]
		[SerializeField] private ModularSetup.StringReference version;
		/// <summary>
		/// Endpoint names are appended straight onto this value, as in address + "Login", so
		/// without a trailing slash the last path segment and the endpoint name run together.
		/// </summary>
		[Tooltip("The address the game service is working in. Note the value must end with '/'")]
		[FormerlySerializedAs("gameServiceAdress")]
		[SerializeField] private ModularSetup.StringReference gameServiceAddress;
		/// <summary>
		/// Both credentials go out as X-Api-Key and X-Api-Password headers on every request,
		/// including heartbeats and retries.
		/// </summary>
		[SerializeField] private ModularSetup.StringReference apiKey;
		[SerializeField] private ModularSetup.StringReference apiPassword;
		[Tooltip("The identifier used to communicate the game name to the game service")]
		[SerializeField] private ModularSetup.StringReference gameIdentifier;

		[Header("Response Codes")]
		[Tooltip("The response code for internal server error.")]
		[FormerlySerializedAs("internalServerErrorResponceCode")]
		[SerializeField] private ModularSetup.IntReference responseCodeInternalServerError;
		/// <summary>
		/// Reported as the login code when the server answers with the success code but status
		/// "fail". If this reference is unassigned, 424 is used instead.
		/// </summary>
		[SerializeField] private ModularSetup.IntReference responseCodeInvalidLicense;
		/// <summary>
		/// Only DoLogin compares against this value. The other calls treat a literal responseCode
		/// of 200 as success.
		/// </summary>
		[Tooltip("The response code for success.")]
		[FormerlySerializedAs("loginSuccesCode")]
		[SerializeField] private ModularSetup.IntReference responseCodeSuccess;

		[Header("Login")]
		[Tooltip("The username for logging in")]
		[SerializeField] private ModularSetup.StringReference userName;
		[Tooltip("The password for logging in")]
		[SerializeField] private ModularSetup.StringReference password;

		[Header("Session")]
		[Tooltip("Holds whether the last call to the server failed due to not having an internet connection.")]
		[SerializeField] private ModularSetup.BoolReference noInternetConnection;
		/// <summary>
		/// Set true when the heartbeat starts and used as its loop condition. Because it is a
		/// shared reference, clearing it from elsewhere also ends the loop after the current wait
		/// and request.
		/// </summary>
		[SerializeField] private ModularSetup.BoolReference sessionActive;
		/// <summary>
		/// Whole seconds between heartbeats, measured in real time, so Time.timeScale has no effect
		/// on it. The wait comes before each beat, including the first one.
		/// </summary>
		[SerializeField] private ModularSetup.IntReference heartBeatDelay;

		[Header("Playthrough")]
		[SerializeField] private ModularSetup.StringReference playthroughData;

		[Header("Player Data")]
		[Tooltip("The data to be saved.")]
		[SerializeField] private ModularSetup.StringReference saveGameData;

		/// <summary>
		/// retryRequestAmount counts total attempts, not extra retries. With 3, a request is sent
		/// at most three times. With 0 or 1, it is sent once.
		/// </summary>
		[Header("Attempts")]
		[Tooltip("The amount of retries on connection failed before kick")]
		[SerializeField] private ModularSetup.IntReference retryRequestAmount;
		/// <summary>
		/// This delay is only inserted between attempts, never before the first one.
		/// </summary>
		[Tooltip("The delay for checking the connection again after failing")]
		[SerializeField] private ModularSetup.FloatReference retryRequestDelay;

		[Header("Response")]
		[Tooltip("Holds the response code of the last login attempt.")]
		[FormerlySerializedAs("currentLoginResponceCode")]
		[SerializeField] private ModularSetup.IntReference loginResponseCode;
		[Tooltip("Holds the result if the login was successful or not")]
		[FormerlySerializedAs("loginSucces")]
		[SerializeField] private ModularSetup.BoolReference loginSuccess;
		[Tooltip("Holds the loaded data string returned from the game service when logging in")]
		[SerializeField] private ModularSetup.StringReference loadDataString;
		[Tooltip("Holds the result if the logout was successful or not")]
		[FormerlySerializedAs("logoutSuccesfull")]
		[SerializeField] private ModularSetup.BoolReference logoutSuccess;

		[Header("Login Events")]
		[Tooltip("Raised when login is successful")]
		[FormerlySerializedAs("onLoginSucces")]
		[SerializeField] private ModularSetup.UnityEvent onLoginSuccess;
		[Tooltip("Raised when login has failed")]
		[SerializeField] private ModularSetup.UnityEvent onLoginFailed;
		[Tooltip("Raised when data load is successful")]
		[SerializeField] private ModularSetup.UnityEvent onLoadedGame;

		[Header("Session Events")]
		[FormerlySerializedAs("onHeartBeatSucces")]
		[SerializeField] private ModularSetup.UnityEvent onHeartBeatSuccess;
		[SerializeField] private ModularSetup.UnityEvent onHeartBeatExpired;
		[SerializeField] private ModularSetup.UnityEvent onHeartBeatError;
		[SerializeField] private ModularSetup.UnityEvent onInternetConnectionLost;

		[Header("Playthrough Events")]
		[Tooltip("Raised when the playthrough is started successfully")]
		[FormerlySerializedAs("onStartPlaythroughSucces")]
		[SerializeField] private ModularSetup.UnityEvent onStartPlaythroughSuccess;
		[SerializeField] private ModularSetup.UnityEvent onStartPlaythroughFailed;
		[Tooltip("Raised when the playthrough is stored successfully")]
		[FormerlySerializedAs("onStorePlaythroughSucces")]
		[SerializeField] private ModularSetup.UnityEvent onStorePlaythroughSuccess;
		[Tooltip("Raised when the playthrough store failed")]
		[SerializeField] private ModularSetup.UnityEvent onStorePlaythroughFailed;
		[Tooltip("Raised when the playthrough is stopped successfully")]
		[FormerlySerializedAs("onStopPlaythroughSucces")]
		[SerializeField] private ModularSetup.UnityEvent onStopPlaythroughSuccess;
		[Tooltip("Raised when the p;aythrough stop failed")]
		[SerializeField] private ModularSetup.UnityEvent onStopPlaythroughFailed;

		[Header("Player Data Events")]
		[Tooltip("Raised when player/save data is saved successfully")]
		[FormerlySerializedAs("onPlayerDataSaveSucces")]
		[SerializeField] private ModularSetup.UnityEvent onPlayerDataSaveSuccess;
		[Tooltip("Raised when player/save data save failed")]
		[SerializeField] private ModularSetup.UnityEvent onPlayerDataSaveFailed;

		[Header("Logout Events")]
		[Tooltip("Raised when logout is successful")]
		[FormerlySerializedAs("onLogoutSucces")]
		[SerializeField] private ModularSetup.UnityEvent onLogoutSuccess;
		[Tooltip("Raised when logout has failed")]
		[SerializeField] private ModularSetup.UnityEvent onLogoutFailed;

		/// <summary>
		/// These fields are serialized so the last session code, request bodies and response can be
		/// inspected. sessionCode and playthroughCode are also the live values sent with later
		/// requests.
		/// </summary>
		[Header("Data (Debugging)")]
		[SerializeField, ReadOnly]
		private string sessionCode;
		[Tooltip("The request data send to the server")]
		[SerializeField, ReadOnly]
		private string postData;
		[Tooltip("The response text received from the server")]
		[SerializeField, ReadOnly]
		private string postResponse;
		[SerializeField, ReadOnly]
		private string playthroughCode;
		[SerializeField, ReadOnly]
		private string playthroughPostData;
		[SerializeField, ReadOnly]
		private string playerDataPostData;

		/// <summary>
		/// Holds the running heartbeat, or null when none runs. It is cleared when the heartbeat
		/// loop ends, and before a new login or a logout.
		/// </summary>
		private Coroutine heartbeatRoutine;
		/// <summary>
		/// Only the most recently started store-progress coroutine is kept, so earlier ones started
		/// by SavePlaythroughData can no longer be stopped through it.
		/// </summary>
		private Coroutine savePlaythroughDataCoroutine;


		/// <summary>
		/// Checks the address format on enable and registers the UTF-8 provider. A missing trailing
		/// slash is only logged, and enabling carries on.
		/// </summary>
		public override void Enable()
		{
			base.Enable();

			if (!gameServiceAddress.value.EndsWith("/"))
			{
				ModularSetup.DebugMessage.LogError(true, this, $"Game Service address must end with /");
			}

			// A new provider instance is registered each time Enable runs.
			Encoding.RegisterProvider(new Utf8EncodingProvider());
		}

		public void Login()
		{
			ModularSetup.DebugMessage.Log(debug, this, $"Login " + userName.value);

			// An old heartbeat is stopped first, so it cannot keep beating with the previous
			// session code once a new login succeeds.
			if (heartbeatRoutine != null)
			{
				// StopCoroutine is only called in play mode. The handle is dropped either way so
				// the next login starts cleanly.
				if (Application.isPlaying)
				{
					coroutineRunner.StopCoroutine(heartbeatRoutine);
				}
				heartbeatRoutine = null;
			}

			// The current userName and password values are read here, when Login is called, not
			// later when the request is built.
			coroutineRunner.StartCoroutine(DoLogin(userName.value, password.value));
		}

		public void LogOut()
		{
			ModularSetup.DebugMessage.Log(debug, this, $"Logout");

			// The heartbeat stops before the logout request goes out, whatever the server answers.
			if (heartbeatRoutine != null)
			{
				if (Application.isPlaying)
				{
					coroutineRunner.StopCoroutine(heartbeatRoutine);
				}
				heartbeatRoutine = null;
			}

			coroutineRunner.StartCoroutine(DoLogout());
		}

		/// <summary>
		/// Starts a playthrough.
		/// Make sure to setup playthroughData correctly before calling this.
		/// </summary>
		public void StartPlaythrough()
		{
			ModularSetup.DebugMessage.Log(debug, this, $"Start Playthrough");
			// The payload is captured now, so later edits to playthroughData do not change this
			// request.
			coroutineRunner.StartCoroutine(DoStartPlaythrough(playthroughData.value));
		}

		/// <summary>
		/// Sets the playthrough date in this system to target playthrough data but does not send it to the server.
		/// To send the info to the server call <see cref="SavePlaythroughData()"/> while playthrough is active.
		/// </summary>
		/// <param name="target"></param>
		public void SetPlaythroughData(ModularSetup.StringVariable target)
		{
			ModularSetup.DebugMessage.Log(debug, this, $"Set PlaythroughData");
			// Only the shared variable changes. No request is sent until SavePlaythroughData or
			// StopPlaythrough is called.
			playthroughData.value = target.value;
		}

		/// <summary>
		/// Saves the playthrough progress in the server.
		/// Make sure to setup playthroughData correctly before calling this.
		/// </summary>
		public void SavePlaythroughData(ModularSetup.StringVariable targetPlaythroughData)
		{
			SavePlaythroughData(targetPlaythroughData.value);
		}

		public void SavePlaythroughData(string targetPlaythroughData)
		{
			// The value is written back to the shared playthroughData before sending, so later
			// parameterless calls resend the same data.
			playthroughData.value = targetPlaythroughData;
			SavePlaythroughData();
		}

		public void SavePlaythroughData()
		{
			// Progress is stored against playthroughCode, which only a successful StartPlaythrough
			// sets. Before that it is sent empty or from an earlier playthrough.
			savePlaythroughDataCoroutine = coroutineRunner.StartCoroutine(DoStorePlaythroughProgress(playthroughData.value));
		}

		public void StopPlaythrough(ModularSetup.StringVariable targetPlaythroughData)
		{
			StopPlaythrough(targetPlaythroughData.value);
		}

		public void StopPlaythrough(string targetPlaythroughData)
		{
			playthroughData.value = targetPlaythroughData;
			StopPlaythrough();
		}

		public void StopPlaythrough()
		{
			// The request coroutine starts before the log line, so the log does not mean the stop
			// has finished.
			coroutineRunner.StartCoroutine(DoStopPlaythrough(playthroughData.value));
			ModularSetup.DebugMessage.Log(debug, this, $"Stop playthrough");
		}

		/// <summary>
		/// Stores the playthrough data on the server
		/// playerData is being set to save game data
		/// </summary>
		public void SavePlayerData(ModularSetup.StringVariable playerData)
		{
			SavePlayerData(playerData.value);
		}

		public void SavePlayerData(string playerData)
		{
			// The player data stays in saveGameData, which DoSavePlayerDataRoutine reads when it
			// builds its request.
			saveGameData.value = playerData;
			SavePlayerData();
		}

		public void SavePlayerData()
		{
			ModularSetup.DebugMessage.Log(debug, this, $"Save player data");
			coroutineRunner.StartCoroutine(DoSavePlayerDataRoutine());
		}

		#region Internal Logic
		private IEnumerator DoLogin(string username, string password)
		{
			// Every request type inherits Version from RequestData. Here it is sent together with
			// the game identifier and the credentials.
			var account = new LoginRequestData()
			{
				Version = version.value,
				GameIdentifier = gameIdentifier.value,
				Username = username,
				Password = password,
			};
			// postData holds the full body, password included. The debug line below builds a
			// separate copy without Password for logging.
			postData = JsonUtility.ToJson(account);

			ModularSetup.DebugMessage.Log(debug, this, $"LoginRequest : {JsonUtility.ToJson(new LoginRequestData() { Version = account.Version, GameIdentifier = account.GameIdentifier, Username = account.Username })}");

			// Waiting on the nested coroutine lets postResponse be read right after it finishes,
			// including any retries.
			yield return coroutineRunner.StartCoroutine(DoPostRequest(gameServiceAddress.value + "Login", postData));

			// Reset on every login, so the flag only reflects this attempt.
			noInternetConnection.value = false;
			// An empty body means every attempt failed to connect, because DoPostRequest only
			// fills the response on a non-connection result.
			if (string.IsNullOrEmpty(postResponse))
			{
				ModularSetup.DebugMessage.LogError(true, this, "No internet connection");
				noInternetConnection.value = true;
				onLoginFailed.OnInvoke(this);
				yield break;
			}

			// A body that does not parse into a response object is reported as an internal server
			// error code.
			var response = JsonUtility.FromJson<LoginResponseData>(postResponse);
			if (response == null)
			{
				ModularSetup.DebugMessage.LogError(true, this, $"Received invalid response '{postResponse}'");
				loginResponseCode.value = responseCodeInternalServerError.value;
				onLoginFailed.OnInvoke(this);
				yield break;
			}

			loginResponseCode.value = response.responseCode;
			// Two checks decide success. With the success code and status "fail", login fails with
			// the invalid-license code. With any other status, login succeeds. Any other
			// responseCode is a plain failure, and that code is kept in loginResponseCode.
			if (response.responseCode == responseCodeSuccess.value)
			{
				if (response.status == "fail")
				{
					loginSuccess.value = false;
					loginResponseCode.value = responseCodeInvalidLicense?.value ?? 424;
					ModularSetup.DebugMessage.Log(debug, this, $"Login failed {loginResponseCode.value}");
					onLoginFailed.OnInvoke(this);
				}
				else
				{
					ModularSetup.DebugMessage.Log(debug, this, $"Login SUCCESS");
					loginSuccess.value = true;
					// Every later request sends this session code. Until a successful login it is
					// empty or left over from an earlier session.
					sessionCode = response.sessionCode;
					loadDataString.value = response.saveGameData;

					// onLoginSuccess fires before onLoadedGame, and both fire before the heartbeat
					// starts. Listeners can therefore read loadDataString but should not expect
					// sessionActive to be set yet.
					onLoginSuccess.OnInvoke(this);
					onLoadedGame.OnInvoke(this);

					// The handle is stored so Login and LogOut can stop this heartbeat later.
					heartbeatRoutine = coroutineRunner.StartCoroutine(DoHeartbeat());
				}
			}
			else
			{
				loginSuccess.value = false;
				onLoginFailed.OnInvoke(this);
				ModularSetup.DebugMessage.Log(debug, this, "Login FAILED " + response.responseCode);
			}
		}

		private IEnumerator DoLogout()
		{
			// Only the version and the current sessionCode are sent. The session code itself is
			// not cleared afterwards.
			var account = new LogoutRequestData()
			{
				Version = version.value,
				SessionCode = sessionCode
			};
			postData = JsonUtility.ToJson(account);

			yield return coroutineRunner.StartCoroutine(DoPostRequest(gameServiceAddress.value + "Logout", postData));

			var response = JsonUtility.FromJson<ResponseData>(postResponse);
			// A null response throws on the member access below and lands in the catch, which is
			// treated as a lost connection.
			try
			{
				// The heartbeat was already stopped in LogOut. This second stop covers a heartbeat
				// that started while the logout request was pending.
				if (response.responseCode == 200)
				{
					if (heartbeatRoutine != null)
					{
						if (Application.isPlaying)
						{
							coroutineRunner.StopCoroutine(heartbeatRoutine);
						}
						heartbeatRoutine = null;
					}
					logoutSuccess.value = true;
					onLogoutSuccess.OnInvoke(this);
				}
				else
				{
					logoutSuccess.value = false;
					onLogoutFailed.OnInvoke(this);
				}
			}
			catch
			{
				ModularSetup.DebugMessage.LogError(debug, this, $"Internet connection lost in logout");
				onLogoutFailed.OnInvoke(this);
			}
		}

		private IEnumerator DoHeartbeat()
		{
			ModularSetup.DebugMessage.Log(debug, this, $"Start Heartbeat");

			// Any later change to sessionCode, such as a new login, is not picked up by this loop.
			var account = new HeartbeatRequestData()
			{
				Version = version.value,
				SessionCode = sessionCode
			};
			// The heartbeat payload is built once from the sessionCode current at login and reused
			// for every beat. It is kept apart from postData, which the other calls overwrite.
			postData = JsonUtility.ToJson(account);
			var heartbeatPostData = postData;
			ModularSetup.DebugMessage.Log(debug, this, $"Heartbeat request : {postData}");

			// Forcing the flag true on entry keeps a value left false by an earlier session from
			// ending the loop at once.
			sessionActive.value = true;
			while (sessionActive.value && Application.isPlaying)
			{
				// realtime wait of heartBeatDelay seconds, e.g. 30 means the first beat goes out
				// about 30 seconds after login.
				yield return new WaitForSecondsRealtime(heartBeatDelay.value);

				yield return coroutineRunner.StartCoroutine(DoPostRequest(gameServiceAddress.value + "Heartbeat", heartbeatPostData));

				// The shared postResponse is read right after the nested request finishes. If that
				// fails, the null response throws inside the try and the catch handles it.
				var response = JsonUtility.FromJson<HeartbeatResponseData>(postResponse);
				try
				{
					ModularSetup.DebugMessage.Log(debug, this, $"Heartbeat response : {postResponse}");
					if (response.instruction == "OK")
					{
						ModularSetup.DebugMessage.Log(debug, this, $"Heartbeat OK");
						sessionActive.value = true;
						onHeartBeatSuccess.OnInvoke(this);
					}
					else if (response.instruction == "EXPIRED")
					{
						ModularSetup.DebugMessage.Log(debug, this, $"Heartbeat EXPIRED");
						sessionActive.value = false;
					}
					else
					{
						// Any other instruction, including a missing one, ends the session and
						// raises onHeartBeatError before the loop exits.
						sessionActive.value = false;
						onHeartBeatError.OnInvoke(this);
						ModularSetup.DebugMessage.LogError(debug, this, $"Heartbeat ERROR");
					}
				}
				catch
				{
					// sessionActive is left unchanged here, so after a lost connection the loop
					// waits and beats again.
					ModularSetup.DebugMessage.LogError(debug, this, $"Internet connection lost in heartbeat");
					onInternetConnectionLost.OnInvoke(this);
				}
			}

			// Every way out of the loop ends here, so onHeartBeatExpired also follows errors and
			// leaving play mode.
			heartbeatRoutine = null;
			onHeartBeatExpired.OnInvoke(this);
		}

		private IEnumerator DoStartPlaythrough(string targetPlaythroughData)
		{
			// The session code from login is sent with the playthrough data. The server's answer
			// carries the playthroughCode that later store and stop calls need.
			var account = new StartPlaythroughRequestData()
			{
				Version = version.value,
				SessionCode = sessionCode,
				PlaythroughData = targetPlaythroughData,
			};
			postData = JsonUtility.ToJson(account);
			// A copy is kept apart from postData, which the next request overwrites.
			playthroughPostData = postData;
			ModularSetup.DebugMessage.Log(debug, this, $"Start playthrough request : {postData}");
			yield return coroutineRunner.StartCoroutine(DoPostRequest(gameServiceAddress.value + "StartPlaythrough", postData));

			var response = JsonUtility.FromJson<StartPlaythroughResponseData>(postResponse);
			try
			{
				ModularSetup.DebugMessage.Log(debug, this, $"Start playthrough response : {postResponse}");
				if (response.responseCode == 200)
				{
					// Saved only on a 200 response. A failed start leaves the previous code, which
					// later store and stop calls would still send.
					playthroughCode = response.playthroughCode;
					onStartPlaythroughSuccess.OnInvoke(this);
					ModularSetup.DebugMessage.Log(debug, this, $"StartPlaythrough SUCCES");
				}
				else
				{
					ModularSetup.DebugMessage.LogError(debug, this, $"StartPlaythrough FAILED");
					onStartPlaythroughFailed.OnInvoke(this);
				}
			}
			catch
			{
				ModularSetup.DebugMessage.LogError(debug, this, $"Internet connection lost in startplaythrough");
				onInternetConnectionLost.OnInvoke(this);
			}
		}

		private IEnumerator DoStorePlaythroughProgress(string targetPlaythroughData)
		{
			ModularSetup.DebugMessage.Log(debug, this, $"Start storing playthrough progress");
			// Sends the session and playthrough codes together with the data. Success is a
			// responseCode of 200, and any parse failure goes to onInternetConnectionLost.
			var account = new StoreProgressRequestData()
			{
				Version = version.value,
				SessionCode = sessionCode,
				PlaythroughCode = playthroughCode,
				PlaythroughData = targetPlaythroughData,
			};
			postData = JsonUtility.ToJson(account);

			yield return coroutineRunner.StartCoroutine(DoPostRequest(gameServiceAddress.value + "StoreProgress", postData));

			var response = JsonUtility.FromJson<ResponseData>(postResponse);
			try
			{
				ModularSetup.DebugMessage.Log(debug, this, $"StorePlaythroughProgress response : {postResponse}");
				if (response.responseCode == 200)
				{
					ModularSetup.DebugMessage.Log(debug, this, $"StorePlaythroughProgress SUCCES");
					onStorePlaythroughSuccess.OnInvoke(this);
				}
				else
				{
					ModularSetup.DebugMessage.Log(debug, this, $"StorePlaythroughProgress FAILED");
					onStorePlaythroughFailed.OnInvoke(this);
				}
			}
			catch
			{
				ModularSetup.DebugMessage.LogError(debug, this, $"Storeplaythroughprogress no internet connection");
				onInternetConnectionLost.OnInvoke(this);
			}
		}

		private IEnumerator DoStopPlaythrough(string targetPlaythroughData)
		{
			// Same payload shape as a progress store. A successful stop also halts the last
			// started store coroutine.
			var account = new StopPlaythroughRequestData()
			{
				Version = version.value,
				SessionCode = sessionCode,
				PlaythroughCode = playthroughCode,
				PlaythroughData = targetPlaythroughData,
			};
			postData = JsonUtility.ToJson(account);
			ModularSetup.DebugMessage.Log(debug, this, $"StopPlaythrough request : {postData}");
			yield return coroutineRunner.StartCoroutine(DoPostRequest(gameServiceAddress.value + "StopPlaythrough", postData));

			var response = JsonUtility.FromJson<ResponseData>(postResponse);
			try
			{
				ModularSetup.DebugMessage.Log(debug, this, $"StopPlaythrough response : {postResponse}");

				if (response.responseCode == 200)
				{
					// Halts a store-progress call that may still be running, so its result is not
					// reported after the playthrough has ended.
					coroutineRunner.StopCoroutine(savePlaythroughDataCoroutine);
					onStopPlaythroughSuccess.OnInvoke(this);
					ModularSetup.DebugMessage.Log(debug, this, $"StopPlaythrough SUCCES");
				}
				else
				{
					onStopPlaythroughFailed.OnInvoke(this);
					ModularSetup.DebugMessage.LogError(debug, this, $"StopPlaythrough FAILED");
				}
			}
			catch
			{
				ModularSetup.DebugMessage.LogError(debug, this, $"StopPlaythrough no internet connection");
				onInternetConnectionLost.OnInvoke(this);
			}
		}

		private IEnumerator DoSavePlayerDataRoutine()
		{
			// Reads saveGameData when the coroutine starts, so SavePlayerData overloads must set
			// it before calling.
			var account = new StorePlayerDataRequestData()
			{
				Version = version.value,
				SessionCode = sessionCode,
				PlayerData = saveGameData.value,
			};
			postData = JsonUtility.ToJson(account);
			// A copy is kept apart from postData, which the next request overwrites.
			playerDataPostData = postData;
			ModularSetup.DebugMessage.Log(debug, this, $"store playerdata request : {postData}");

			yield return coroutineRunner.StartCoroutine(DoPostRequest(gameServiceAddress.value + "StorePlayerData", postData));

			var response = JsonUtility.FromJson<ResponseData>(postResponse);
			try
			{
				ModularSetup.DebugMessage.Log(debug, this, $"Storeplayerdata response : {postResponse}");
				if (response.responseCode == 200)
				{
					ModularSetup.DebugMessage.Log(debug, this, $"StorePlayerdata SUCCES");
					onPlayerDataSaveSuccess.OnInvoke(this);
				}
				else
				{
					ModularSetup.DebugMessage.LogError(debug, this, $"StorePlayerdata FAILED");
					onPlayerDataSaveFailed.OnInvoke(this);
				}
			}
			catch
			{
				ModularSetup.DebugMessage.LogError(debug, this, $"Store player data internet connection lost");
				onInternetConnectionLost.OnInvoke(this);
			}
		}

		/// <summary>
		/// Every service call funnels through here. The response is left in the shared postResponse
		/// field rather than returned, so callers read it right after this coroutine finishes. It
		/// is set only at the end, from this call's own answer, so a failed call never leaves its
		/// caller the body of another call that finished while this one waited.
		/// </summary>
		private IEnumerator DoPostRequest(string url, string jsonData)
		{
			ModularSetup.DebugMessage.Log(debug, this, "Post to " + url);
			// Stays empty unless some attempt gets past the connection check. That empty value is
			// what callers treat as no internet.
			var response = string.Empty;

			// Example with retryRequestAmount 3: attempt one fails and attempts becomes 1, which
			// is below 3, so it waits and tries again. The second failure makes it 2 and it tries
			// once more. The third makes it 3 and the loop exits with an empty response.
			var attempts = 0;
			bool tryAgain;
			do
			{
				if (attempts > 0)
				{
					yield return new WaitForSecondsRealtime(retryRequestDelay.value);
				}

				// The using declaration disposes each request at the end of its loop pass, so each
				// retry builds fresh upload and download handlers.
				using var request = new UnityWebRequest(url, "POST");
				// The body is encoded as UTF-8 bytes and sent raw, with the JSON content type set
				// below.
				var bodyRaw = Encoding.UTF8.GetBytes(jsonData);
				request.uploadHandler = new UploadHandlerRaw(bodyRaw);

				request.downloadHandler = new DownloadHandlerBuffer();
				request.SetRequestHeader("Content-Type", "application/json");
				request.SetRequestHeader("X-Api-Key", apiKey.value);
				request.SetRequestHeader("X-Api-Password", apiPassword.value);

				yield return request.SendWebRequest();

				// Only connection errors are retried. HTTP error statuses still count as answers,
				// and their bodies are read like any other.
				if (!IsNetworkError(request))
				{
					// The switch has only a default branch, so the body text is read for every
					// result that reaches it. A failed read leaves the response empty.
					switch (request.result)
					{
						default:
							try
							{
								response = request.downloadHandler.text;
							}
							catch
							{
								// ignored
							}
							break;
					}

					ModularSetup.DebugMessage.Log(debug, this, $"Response: {response}");
					tryAgain = false;
				}
				else
				{
					// attempts only grows on connection errors, and the loop exits as soon as any
					// other result arrives.
					attempts++;
					ModularSetup.DebugMessage.LogWarning(debug, this,
						$"No response from {url}, attempt {attempts} of {retryRequestAmount.value}, at time {Time.time.ToString(CultureInfo.InvariantCulture)}");
					tryAgain = true;
				}

			} while (tryAgain && attempts < retryRequestAmount.value);

			postResponse = response;
		}

		/// <summary>
		/// True only for Result.ConnectionError. Protocol and data-processing errors return false.
		/// </summary>
		private static bool IsNetworkError(UnityWebRequest request)
		{
			return request.result == UnityWebRequest.Result.ConnectionError;
		}
		#endregion

		#region Requests and Response JSON log
		/// <summary>
		/// JsonUtility serializes these public fields under their exact names, so request keys go
		/// out capitalized as written, e.g. "Version" and "SessionCode".
		/// </summary>
		[System.Serializable]
		private class RequestData
		{
			public string Version;
		}

		/// <summary>
		/// Holds the error messages a response may carry. None of the calls above read it.
		/// </summary>
		[System.Serializable]
		private class ResponseError
		{
			public string[] message;
		}

		/// <summary>
		/// Response field names must match the server's lowercase JSON keys. Keys that are missing
		/// leave the default, 0 for responseCode and null for strings.
		/// </summary>
		[System.Serializable]
		private class ResponseData
		{
			public int responseCode;
			public ResponseError error;
			public string status;
		}

		[System.Serializable]
		private class LoginRequestData : RequestData
		{ 
			public string GameIdentifier;
			public string Username;
			public string Password;
		}

		/// <summary>
		/// saveGameData is copied into loadDataString on a successful login.
		/// </summary>
		[System.Serializable]
		private class LoginResponseData : ResponseData
		{
			public string sessionCode;
			public string saveGameData;
		}

		[System.Serializable]
		private class LogoutRequestData : RequestData
		{
			public string SessionCode;
		}

		[System.Serializable]
		private class HeartbeatRequestData : RequestData
		{
			public string SessionCode;
		}

		/// <summary>
		/// instruction drives the heartbeat loop: "OK" keeps the session, "EXPIRED" ends it
		/// quietly, and anything else ends it with onHeartBeatError.
		/// </summary>
		[System.Serializable]
		private class HeartbeatResponseData : ResponseData
		{
			public string instruction;
		}

		[System.Serializable]
		private class StorePlayerDataRequestData : RequestData
		{
			public string SessionCode;
			public string PlayerData;
		}

		[System.Serializable]
		private class StartPlaythroughRequestData : RequestData
		{
			public string SessionCode;
			public string PlaythroughData;
		}

		/// <summary>
		/// playthroughCode identifies the playthrough in later store and stop requests.
		/// </summary>
		[System.Serializable]
		private class StartPlaythroughResponseData : ResponseData
		{
			public string playthroughCode;
		}

		/// <summary>
		/// Identical in shape to StopPlaythroughRequestData. Only the endpoint it is posted to
		/// differs.
		/// </summary>
		[System.Serializable]
		private class StoreProgressRequestData : RequestData
		{
			public string SessionCode;
			public string PlaythroughCode;
			public string PlaythroughData;
		}

		[System.Serializable]
		private class StopPlaythroughRequestData : RequestData
		{
			public string SessionCode;
			public string PlaythroughCode;
			public string PlaythroughData;
		}
		#endregion
	}
}
