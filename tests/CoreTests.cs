/*
 * Tests general-purpose engine helpers: the event dispatcher, timed UI components, the UI sound
 * manager, mesh modifiers that reshape a graphic's vertices, the logging and assert helpers, and
 * the camera kept per tag. Time-based tests advance with EngineHost.Step(seconds, count) and check
 * state at chosen moments. The one-element int arrays are counters raised by the events built with
 * Counter, so a test can see how often an event fired.
 */
using System.Collections.Generic;
using Lorsalio.UI;
using SonicDash.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CoreTests : EngineTest
{
	[Fact]
	public void EventDispatcherCallsEachRegisteredHandlerWithTheEventArgumentsUntilUnregistered()
	{
		EventDispatcher_Test test = Make<EventDispatcher_Test>();
		// Ten frames at 60 fps let the test component register and fire its events; each handler
		// logs its arguments joined by spaces.
		EngineHost.Step(1f / 60f, 10);
		Assert.Contains("Log: Event Called - Event_NoParams", EngineHost.Log);
		Assert.Contains("Log: Event Called - Event_OneParams 'Elephant'", EngineHost.Log);
		Assert.Contains("Log: Event Called - Event_TwoParams 'Monkey Apple'", EngineHost.Log);
		Assert.Contains("Log: Event Called - Event_ThreeParams 'Car Bus Bike'", EngineHost.Log);
		Assert.Contains("Log: Event Called - Event_ArrayParams 'a b c d e'", EngineHost.Log);

		// Once every interest of the component is unregistered, generating an event leaves the log
		// empty.
		EventDispatcher.UnregisterAllInterests(test);
		EngineHost.Log.Clear();
		EventDispatcher.GenerateEvent("NoParams");
		Assert.Empty(EngineHost.Log);
	}

	[Fact]
	public void CanvasGroupFaderWaitsItsDelayThenFadesOverItsDuration()
	{
		CanvasGroup group = Make<CanvasGroup>();
		int[] completed = { 0 };
		// Worked timing: the first 0.5 s is the delay, so alpha is still 1; one more second brings
		// it to 0.5, halfway through a 2-second fade; after a further second it is 0 and the
		// completion event has fired exactly once.
		Make<CanvasGroupFader>("target", group, "delay", 0.5f, "fadeSpeed", 2f, "targetValue", 0f, "OnFadeComplete", Counter(completed));
		EngineHost.Step(0.25f, 2);
		Assert.Equal(1f, group.alpha);
		EngineHost.Step(0.25f, 4);
		Assert.Equal(0.5f, group.alpha, 3);
		EngineHost.Step(0.25f, 4);
		Assert.Equal(0f, group.alpha);
		Assert.Equal(1, completed[0]);
	}

	[Fact]
	public void MonoBehaviourEventsFireOnEnableAndDisable()
	{
		int[] enabled = { 0 };
		int[] disabled = { 0 };
		MonoBehaviourEvents events = Make<MonoBehaviourEvents>("m_onEnable", Counter(enabled), "m_onDisable", Counter(disabled));
		// Creating the component enabled counts one enable, and deactivating its object counts one
		// disable.
		events.gameObject.SetActive(false);
		Assert.Equal(new[] { 1, 1 }, new[] { enabled[0], disabled[0] });
	}

	[Fact]
	public void DelayedUnityEventWaitsRealSecondsWhilePausedAndBlocksASecondTrigger()
	{
		int[] fired = { 0 };
		DelayedUnityEvent delayed = Make<DelayedUnityEvent>("m_delayTime", 1f, "m_blockMultipleTriggers", true, "m_event", Counter(fired));
		// With the time scale at 0 the delay still runs on real seconds; the second Trigger is
		// ignored, so after 0.5 s nothing has fired and by 2 s it has fired once.
		Time.timeScale = 0f;
		delayed.Trigger();
		delayed.Trigger();
		EngineHost.Step(0.5f);
		Assert.Equal(0, fired[0]);
		EngineHost.Step(0.5f, 3);
		Assert.Equal(1, fired[0]);
	}

	[Fact]
	public void AnimatableEventInvokesEveryEventOfTheName()
	{
		int[] jumps = { 0 };
		int[] lands = { 0 };
		AnimatableEvent animatable = Make<AnimatableEvent>("m_namedEvents", new[]
		{
			new NamedUnityEvent { m_eventName = "Jump", m_event = Counter(jumps) },
			new NamedUnityEvent { m_eventName = "Land", m_event = Counter(lands) },
			new NamedUnityEvent { m_eventName = "Jump", m_event = Counter(jumps) }
		});
		animatable.TriggerEvent("Jump");
		animatable.TriggerEvent(null);
		// Both entries named Jump run, Land does not, and a null name matches nothing.
		Assert.Equal(new[] { 2, 0 }, new[] { jumps[0], lands[0] });
	}

	[Fact]
	public void CreditsScrollerScrollsUpAndLoopsWhenItsEndReachesTheTop()
	{
		CreditsScroller scroller = Make<CreditsScroller>("m_scrollSpeed", 1f);
		GameObject end = new GameObject("End");
		end.transform.SetParent(scroller.transform);
		// The End marker starts at y -12. At speed 1 the scroller rises to y 10 after 10 s, and
		// after another 10 s it has looped back to 0 instead of reaching 20.
		end.transform.position = new Vector3(0f, -12f, 0f);
		scroller.OnScreenActivated();
		EngineHost.Step(10f);
		Assert.Equal(10f, scroller.transform.position.y);
		EngineHost.Step(10f);
		Assert.Equal(0f, scroller.transform.position.y);
	}

	[Fact]
	public void FPSTextShowsTheRateOfEachIntervalInItsColourWithPausedFramesAddingZero()
	{
		FPSText fps = Make<FPSText>();
		Text text = fps.gameObject.AddComponent<Text>();
		EngineHost.Step(0.25f, 2);
		// 4.00 matches 2 frames in 0.5 s and is shown red; 32.00 matches 16 frames in 0.5 s and is
		// shown white.
		Assert.Equal(("4.00 FPS", Color.red), (text.text, text.color));
		EngineHost.Step(1f / 32f, 16);
		Assert.Equal(("32.00 FPS", Color.white), (text.text, text.color));
		PauseSystem.Instance.RequestPause(false);
		EngineHost.Step(0.125f, 4);
		PauseSystem.Instance.RequestUnpause();
		EngineHost.Step(0.125f, 4);
		// Half a second paused followed by half a second unpaused, eight frames in all, reads 4.00
		// again.
		Assert.Equal(("4.00 FPS", Color.red), (text.text, text.color));
	}

	[Fact]
	public void UISoundEffectPlaysThroughTheManagerOnlyWhileActiveWhenSoRestricted()
	{
		AudioSource source = Make<AudioSource>();
		Make<UISoundEffectManager>("m_audioSource", source);
		UISoundEffect effect = Make<UISoundEffect>("m_audioClip", new AudioClip(), "m_playOnAwake", true, "m_playOnlyWhenActive", true);
		// Play on awake goes through the manager's audio source straight away.
		Assert.True(source.isPlaying);
		source = Make<AudioSource>();
		EngineHost.Set(UISoundEffectManager.Instance, "m_audioSource", source);
		effect.enabled = false;
		// Play is requested while the component is disabled; nothing plays until it is enabled
		// again, and then the new source plays.
		effect.Play();
		Assert.False(source.isPlaying);
		effect.enabled = true;
		Assert.True(source.isPlaying);
	}

	[Fact]
	public void GraphicsLeakHelperDestroysTheSharedMesh()
	{
		Image image = Make<Image>();
		Mesh mesh = image.Rebuild();
		GraphicsLeakHelper.ClearLeakyMesh();
		// The mesh shared by graphics is destroyed after a Step, and the next rebuild hands out a
		// different mesh.
		EngineHost.Step();
		Assert.True(mesh == null);
		Assert.NotSame(mesh, image.Rebuild());
	}

	[Fact]
	public void ArcBendsTheGraphicAlongACircleOfItsWidthOrOfAForcedRadius()
	{
		Image image = Make<Image>();
		image.rectTransform.pivot = Vector2.zero;
		EngineHost.Set(image.gameObject.AddComponent<Arc>(), "m_angle", 90f);
		Vector3[] vertices = image.Rebuild().vertices;
		Assert.Equal(new Vector3(0f, 0f, 0f), vertices[0]);
		// With a 100-wide rect and a 90 degree arc the radius is 100/(π/2) ≈ 63.662, the radius
		// whose quarter circle is exactly the rect's width.
		Assert.Equal((163.662, -63.662), (System.Math.Round(vertices[2].x, 3), System.Math.Round(vertices[2].y, 3)));
		Assert.Equal((63.662, -63.662), (System.Math.Round(vertices[4].x, 3), System.Math.Round(vertices[4].y, 3)));

		Arc forceRadius = image.GetComponent<Arc>();
		EngineHost.Set(forceRadius, "m_mode", Arc.Mode.ForceRadius);
		EngineHost.Set(forceRadius, "m_angle", 0f);
		EngineHost.Set(forceRadius, "m_radius", 100f);
		vertices = image.Rebuild().vertices;
		// In force-radius mode with angle 0 and radius 100 the vertex comes out at (168.294,
		// 8.06).
		Assert.Equal((168.294, 8.06), (System.Math.Round(vertices[2].x, 3), System.Math.Round(vertices[2].y, 3)));
	}

	[Fact]
	public void ShearShiftsVerticesByTheirHeightAboveTheCentre()
	{
		Image image = Make<Image>();
		EngineHost.Set(image.gameObject.AddComponent<Shear>(), "m_horizontal", 0.5f);
		Vector3[] vertices = image.Rebuild().vertices;
		// Worked: with factor 0.5 the bottom-left corner (-50,-50) shifts by 0.5 × -50 to x -75,
		// and the top-left (-50,50) shifts by +25 to x -25.
		Assert.Equal(new Vector3(-75f, -50f, 0f), vertices[0]);
		Assert.Equal(new Vector3(-25f, 50f, 0f), vertices[1]);
	}

	[Fact]
	public void ProgressLadderChevronBarMapsEachVertexAcrossTheWidthToItsSecondUV()
	{
		Image image = Make<Image>();
		image.gameObject.AddComponent<ProgressLadderChevronBar>();
		Vector2[] uvs = image.Rebuild().uv2;
		// Left-edge vertices get second-UV x 0 and right-edge vertices get 1.
		Assert.Equal(new[] { 0f, 0f, 1f, 1f, 1f, 0f }, System.Array.ConvertAll(uvs, uv => uv.x));
	}

	[Fact]
	public void HLOutputAndHLAssertCompileAwayWithoutTheDevelopmentSymbol()
	{
		// This file does not define BUILD_DEVELOPMENT, and the test expects both calls, even the
		// failing assert, to leave nothing in the log.
		HLOutput.LogError("lost");
		HLAssert.True(false, "lost");
		Assert.Empty(EngineHost.Log);
	}

	[Fact]
	public void GuiPageCameraKeepsTheFirstLiveCameraOfATag()
	{
		// The tag has to exist in the project's tag list; both cameras share it.
		GameObject first = new GameObject("first") { tag = "Core Test Camera" };
		first.AddComponent<GuiPageCamera>();
		GameObject second = new GameObject("second") { tag = "Core Test Camera" };
		second.AddComponent<GuiPageCamera>();
		EngineHost.Step();
		Assert.Same(first.GetComponent<Camera>(), GuiPageCamera.GetCameraFromTag("Core Test Camera"));
		// After a Step the first camera is the one kept for the tag and the second object has been
		// destroyed.
		Assert.True(second == null);

		Object.Destroy(first);
		EngineHost.Step();
		GameObject third = new GameObject("third") { tag = "Core Test Camera" };
		third.AddComponent<GuiPageCamera>();
		EngineHost.Step();
		// Once the first camera is gone, a new camera with the same tag is kept instead of
		// destroyed.
		Assert.Same(third.GetComponent<Camera>(), GuiPageCamera.GetCameraFromTag("Core Test Camera"));
		Assert.True(third != null);
	}
}
