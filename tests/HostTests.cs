/*
 * Runs the example host as its own dotnet process in a fresh temporary folder that holds a save
 * file, types commands into its standard input, then checks what it printed and the save file it
 * left behind.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

// The start itself: the example host as a player runs it, on a save file and typed commands.
public class HostTests
{
	[Fact]
	public void HostRunsTheGameFromASaveFileAndTypedCommandsAndSavesIt()
	{
		string folder = Directory.CreateTempSubdirectory("game-host").FullName;
		File.WriteAllText(Path.Combine(folder, "PlayerPrefs.txt"), "totalCoins=800\nEnergyBarCounter=3\n");
		ProcessStartInfo start = new ProcessStartInfo("dotnet", typeof(Host).Assembly.Location)
		{
			WorkingDirectory = folder,
			RedirectStandardInput = true,
			RedirectStandardOutput = true
		};
		using Process host = Process.Start(start);
		host.StandardInput.Write("frames 1\nclick btnEnergyPurchase\nshow EvolveMenu/EnergyPrice\nload Test1 HB\nframes 1\nshow QuestNumber\n");
		// Closing input ends the command stream, and the output is read to its end before waiting,
		// since waiting first can stall once the redirected output pipe fills.
		host.StandardInput.Close();
		string output = host.StandardOutput.ReadToEnd();
		host.WaitForExit();
		Assert.Contains("sound: UPGRADESOUND", output);
		// The save starts at 800 coins and Energy level 3, so one 750 purchase leaves 50 and the
		// label moves on to 900.
		Assert.Contains("EnergyPrice at (0.0, 0.0, 0.0) facing (0.0, 0.0, 0.0) | label \"900\" alpha 1\ncoins: 50", output);
		Assert.Contains("label \"Quest: 1 / 20\"", output);
		Assert.Contains("EnergyBarCounter=4", File.ReadAllText(Path.Combine(folder, "PlayerPrefs.txt")));
	}
}
