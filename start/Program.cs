using System;
using System.IO;
using UnityEngine;

/// <summary>
/// dotnet run --project start [-- &lt;frame limit&gt;]: does the engine's part at launch. Sets the
/// data folder (./Data: saves, PlayerPrefs), builds the boot scene, registers the scenes "MainMenu"
/// and "InGame", then runs frames, playing the start chain as a player would (StartChain), until
/// Application.Quit or the frame limit.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		int iFrameLimit = StartChain.I_DEFAULT_FRAME_LIMIT;
		if (args.Length > 0 && !int.TryParse(args[0], out iFrameLimit))
		{
			Console.Error.WriteLine("usage: dotnet run --project start [-- <frame limit>]");
			return 2;
		}

		string sDataPath = Path.Combine(Directory.GetCurrentDirectory(), "Data");
		Directory.CreateDirectory(sDataPath);
		EngineHost.DataPath = sDataPath;
		EngineHost.PlayerPrefsFile = Path.Combine(sDataPath, "PlayerPrefs.json");

		StartChain oChain = new StartChain(Console.Out);
		oChain.Play(iFrameLimit);
		if (EngineHost.Errors.Count > 0)
		{
			Console.WriteLine(EngineHost.Errors.Count + " errors (exceptions thrown by the game's scripts, printed above)");
			return 1;
		}
		return 0;
	}
}
