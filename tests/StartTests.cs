/*
 * Runs the built game as a child dotnet process in a chosen working folder, writes a batch of
 * commands to its standard input and checks what it prints. Each test starts in a new temporary
 * folder, and the second test runs twice in the same folder so the second run starts from what the
 * first left there.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// The start as a separate program, fed its commands on standard input.
public class StartTests
{
	static string Run(string folder, params string[] commands)
	{
		ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Game.dll"))
		{
			WorkingDirectory = folder,
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
		};
		using (Process game = Process.Start(info))
		{
			game.StandardInput.Write(string.Join("\n", commands) + "\n");
			// Closing input lets the game see the end after the last command.
			game.StandardInput.Close();
			// Reading all output before WaitForExit keeps a full output pipe from blocking both
			// processes.
			string output = game.StandardOutput.ReadToEnd();
			game.WaitForExit();
			Assert.Equal(0, game.ExitCode);
			return output;
		}
	}

	static string NewFolder() { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName; }

	[Fact]
	public void From_the_logo_to_the_battle_mobs_spawn()
	{
		string output = Run(NewFolder(), "wait 7", "tap", "click butStartGame", "wait 4", "show", "click butStartBattle", "wait 4",
			"click butTutorial0", "wait 10", "show");
		// A missing level gives -1, which fails the ordered check below.
		int title = output.IndexOf("level 1"), room = output.IndexOf("level 2"), battle = output.IndexOf("level 3");
		Assert.True(0 < title && title < room && room < battle);
		// Searching only after the battle's start ties the spawned mob to that level.
		Assert.Contains("mob00(Clone)", output.Substring(battle));
	}

	[Fact]
	public void Progress_and_options_are_kept_when_started_again()
	{
		string folder = NewFolder();
		Run(folder, "wait 7", "check butMusic off", "tap", "click butStartGame", "wait 4", "click butStartBattle", "wait 4",
			"click butTutorial0", "wait 1");
		string output = Run(folder, "wait 7", "tap", "click butStartGame", "wait 4", "click butStartBattle", "wait 4", "show");
		Assert.DoesNotContain("music on", output);
		Assert.DoesNotContain("butTutorial0", output);
	}
}
