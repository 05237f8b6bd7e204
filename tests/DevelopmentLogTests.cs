/*
 * Defines BUILD_DEVELOPMENT for this file, so the HLOutput and HLAssert calls are kept and their
 * log output can be checked.
 */
#define BUILD_DEVELOPMENT
using UnityEngine;
using Xunit;

public class DevelopmentLogTests : EngineTest
{
	[Fact]
	public void HLOutputAndHLAssertLogThroughDebugForADevelopmentCaller()
	{
		EngineHost.Step();
		HLOutput.LogWarning("slow");
		HLAssert.True(true, "fine");
		HLAssert.True(false, "broken");
		Assert.Equal(new[] { "Warning: 1: slow", "Error: broken", "Log: Debug.Break" }, EngineHost.Log);
	}
}
