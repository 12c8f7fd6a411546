using UnityEngine;
using Xunit;

public class SmokeTest : GameTest
{
	[Fact]
	public void EngineSteps()
	{
		EngineHost.Step();
		Assert.True(Time.time > 0);
	}
}
