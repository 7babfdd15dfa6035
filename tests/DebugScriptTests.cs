using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DebugScriptTests
{
	// MSWtes prints its camera name list at Start; it read past the end of the list and threw.
	[Fact]
	public void CameraListPrintsWithoutThrowing()
	{
		Engine.Reset();
		var log = new List<string>();
		Application.LogCallback record = (message, trace, type) => log.Add(type + ": " + message);
		Application.logMessageReceived += record;
		try
		{
			Engine.BuildScene(() => new GameObject("debug", typeof(MSWtes)));
			Engine.Run(3);
		}
		finally { Application.logMessageReceived -= record; }
		Assert.Contains("Log: cam_yuka10", log);
		Assert.DoesNotContain(log, l => l.StartsWith("Exception"));
	}
}
