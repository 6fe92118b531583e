// Stands in for Steamworks.NET (SteamAPI, SteamUserStats, SteamFriends): a plain local client
// with no Steam behind it. It starts, keeps the achievements in memory for the run and gives the
// persona name from a setting. It answers no ownership, licence or DLC question.
//
// Settings (host side):
//   SteamAPI.Available      false makes Init fail as it does when Steam is not running; its
//                           start value is false when the environment variable STEAM_AVAILABLE is "0".
//   SteamFriends.PersonaName the name GetPersonaName returns; its start value is the environment
//                           variable STEAM_PERSONA_NAME, or empty when that is unset.
using System;
using System.Collections.Generic;

namespace Steamworks
{
	public static class SteamAPI
	{
		/// <summary>Whether a Steam client is there to start (see the settings above).</summary>
		public static bool Available = Environment.GetEnvironmentVariable("STEAM_AVAILABLE") != "0";

		/// <summary>True between a successful Init and Shutdown.</summary>
		public static bool IsRunning { get; private set; }

		/// <summary>Starts the client; false when no client is available.</summary>
		public static bool Init()
		{
			if (!Available)
			{
				return false;
			}
			IsRunning = true;
			return true;
		}

		/// <summary>Stops the client; the achievements set during the run are forgotten.</summary>
		public static void Shutdown()
		{
			IsRunning = false;
			SteamUserStats.Clear();
		}

		/// <summary>Delivers pending callbacks; this client queues none.</summary>
		public static void RunCallbacks()
		{
		}
	}

	public static class SteamUserStats
	{
		private static readonly HashSet<string> s_oAchieved = new HashSet<string>();
		private static int s_iStoreCount;

		/// <summary>Reads whether the achievement is set; false (and achieved false) when the client is not running.</summary>
		public static bool GetAchievement(string pchName, out bool pbAchieved)
		{
			pbAchieved = SteamAPI.IsRunning && pchName != null && s_oAchieved.Contains(pchName);
			return SteamAPI.IsRunning && pchName != null;
		}

		/// <summary>Sets the achievement; it is kept until the client shuts down.</summary>
		public static bool SetAchievement(string pchName)
		{
			if (!SteamAPI.IsRunning || pchName == null)
			{
				return false;
			}
			s_oAchieved.Add(pchName);
			return true;
		}

		/// <summary>Sends the stats and achievements to the server; here it counts the stores.</summary>
		public static bool StoreStats()
		{
			if (!SteamAPI.IsRunning)
			{
				return false;
			}
			s_iStoreCount++;
			return true;
		}

		/// <summary>How many times StoreStats succeeded since the client started (host side).</summary>
		public static int StoreCount
		{
			get { return s_iStoreCount; }
		}

		internal static void Clear()
		{
			s_oAchieved.Clear();
			s_iStoreCount = 0;
		}
	}

	public static class SteamFriends
	{
		/// <summary>The name GetPersonaName returns (see the settings above).</summary>
		public static string PersonaName = Environment.GetEnvironmentVariable("STEAM_PERSONA_NAME") ?? string.Empty;

		public static string GetPersonaName()
		{
			return PersonaName ?? string.Empty;
		}
	}
}
