// Stand-in for Steamworks.NET and its SteamManager (a sign-in/platform service): not initialised unless a
// test sets it; stats and achievements are kept in memory; the game language is the one set here.
using System.Collections.Generic;

public static class SteamManager
{
	/// <summary>False unless a test sets it.</summary>
	public static bool Initialized { get; set; }
}

namespace Steamworks
{
	public static class SteamUserStats
	{
		public static readonly Dictionary<string, int> stats = new Dictionary<string, int>();
		public static readonly HashSet<string> achievements = new HashSet<string>();
		/// <summary>Host side: how many times StoreStats was called.</summary>
		public static int storeCount;
		public static bool RequestCurrentStats() { return SteamManager.Initialized; }
		public static bool GetStat(string name, out int data) { data = stats.TryGetValue(name, out int v) ? v : 0; return SteamManager.Initialized; }
		public static bool SetStat(string name, int data) { if (!SteamManager.Initialized) return false; stats[name] = data; return true; }
		public static bool SetAchievement(string name) { if (!SteamManager.Initialized) return false; achievements.Add(name); return true; }
		public static bool StoreStats() { if (!SteamManager.Initialized) return false; storeCount++; return true; }
		/// <summary>Host side: forgets every stat and achievement.</summary>
		public static void Clear() { stats.Clear(); achievements.Clear(); storeCount = 0; }
	}

	public static class SteamApps
	{
		/// <summary>Host side: the language the platform reports ("japanese", "english", "tchinese", "schinese").</summary>
		public static string language = "japanese";
		public static string GetCurrentGameLanguage() { return language; }
	}
}
