using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A session of the example: runs its commands and gives what they printed, a line each. No
/// script may throw.
/// </summary>
public class Session
{
	private readonly StringWriter output = new StringWriter();
	private readonly Host host;

	/// <summary>
	/// Set where a script throws by its own design.
	/// </summary>
	public bool ScriptsMayThrow;

	public Session(params string[] commands)
	{
		host = new Host(output);
		Run(commands);
	}

	public string[] Run(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (string command in commands)
		{
			host.Run(command);
		}
		Assert.True(ScriptsMayThrow || Engine.Exceptions == 0, "a script threw");
		return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	public string[] Screen()
	{
		return Run("screen");
	}

	/// <summary>
	/// Runs frames for this many seconds of game time.
	/// </summary>
	public string[] Seconds(float seconds)
	{
		return Run("frames " + (int)Math.Ceiling(seconds * 60));
	}
}
