/*
 * Checks that Logger sends each level to the handlers given to AssignLogger, and that
 * DisableLogger stops only plain Log output.
 */
using System;
using System.Collections.Generic;
using ClientSDK.Utils;
using UnityEngine;
using Xunit;

public class LoggerTests
{
	[Fact]
	public void LoggerReachesAssignedHandlersAndDisableSilencesLogOnly()
	{
		Engine.Reset();
		var lines = new List<string>();
		Logger.AssignLogger(m => lines.Add("log:" + m), m => lines.Add("warn:" + m), m => lines.Add("error:" + m), e => lines.Add("ex:" + e.Message));
		// Log takes any object; the int 1 reaches the handler as "1".
		Logger.Log(1);
		Logger.LogWarning("w");
		Logger.LogError("e");
		Logger.LogException(new InvalidOperationException("x"));
		// After this, Log is dropped, but LogWarning still reaches its handler, as "warn:still"
		// shows.
		Logger.DisableLogger();
		Logger.Log("silent");
		Logger.LogWarning("still");
		Assert.Equal(new[] { "log:1", "warn:w", "error:e", "ex:x", "warn:still" }, lines);
	}
}
