/*
 * Tests the boss's mines by firing them at a runner and stepping the engine to check where each
 * mine sits, whether its collider and particle effects are on, and when it is destroyed. The
 * constructor registers the boss as the current boss and the runner, moving at speed 10, as the
 * team's current character before any mine is fired. Each test then fires mines through Fire,
 * advances time with EngineHost.Step and moves or stops the runner to drive the mine from its
 * queue place to its destination or to expiry.
 */
using SonicDash.Boss;
using SonicDash.Player;
using SonicDash.Track;
using UnityEngine;
using Xunit;

public class BossTests : EngineTest
{
	private readonly BossEggmanBehaviour m_boss;
	private readonly Character m_runner;

	public BossTests()
	{
		m_boss = Make<BossEggmanBehaviour>();
		BossLoader.Instance.CurrentBoss = m_boss;
		m_runner = Make<Character>();
		// Base and actual speed both start at 10; the expiry test drops only the actual speed to 0
		// to stop the runner.
		m_runner.CurrentBaseSpeed = 10f;
		m_runner.CurrentActualSpeed = 10f;
		Team.Instance.CurrentCharacter = m_runner;
	}

	/// <summary>
	/// A mine fired from the boss at the origin towards a destination in the right lane; it stages
	/// 5 up and 10 ahead of the runner, the next mine of the lane 2 above it.
	/// </summary>
	private BossMineController Fire(float destinationZ)
	{
		GameObject go = new GameObject("mine");
		// The object stays inactive while its model and both effect holders are filled in, so
		// Unity runs the components' enable-time code only once they are complete.
		go.SetActive(false);
		go.AddComponent<Collider>();
		BossMineController mine = go.AddComponent<BossMineController>();
		EngineHost.Set(mine, "m_renderableGameObject", new GameObject("model"));
		foreach (string effects in new[] { "m_onLand", "m_onExpire" })
		{
			// Each effect holder gets its own particle system, which Playing later reads back
			// through the same field names.
			EngineHost.Set(Field(mine, effects), "m_particleEffect", new GameObject(effects).AddComponent<ParticleSystem>());
		}
		go.SetActive(true);
		mine.SourceBoss = m_boss.transform;
		// Destination x is 2, and every staged position asserted below keeps that x of 2 whatever
		// the boss's own x.
		mine.MineDestination = new LightweightTransform { Location = new Vector3(2f, 0f, destinationZ), Up = Vector3.up };
		mine.BossBehaviour = m_boss;
		mine.Lane = TrackPiece.Lane.Right;
		AnimationCurve curve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
		mine.StartFiring(1f, 5f, 1f, 1f, Vector3.zero, 1f, curve, curve, new Vector3(0f, 2f, 0f), 0.1f);
		return mine;
	}

	private static bool Playing(BossMineController mine, string effects)
	{
		return ((ParticleSystem)Field(Field(mine, effects), "m_particleEffect")).isPlaying;
	}

	[Fact]
	public void AFiredMineWaitsInItsQueuePlaceThenDropsOnItsDestinationOnceTheRunnerIsClose()
	{
		BossMineController first = Fire(50f);
		BossMineController second = Fire(80f);
		// Twelve steps of 0.1 s give both mines time to reach their places: with the runner at z 0
		// the first sits at (2,5,10) and the second, queued behind it, 2 higher at (2,7,10).
		EngineHost.Step(0.1f, 12);
		Assert.Equal(new Vector3(2f, 5f, 10f), first.transform.position);
		Assert.Equal(new Vector3(2f, 7f, 10f), second.transform.position);

		// With the runner moved to z 30, the first mine lands on its destination at z 50 with its
		// collider on and landing effect playing; the second, bound for z 80, stays queued and
		// moves down to the freed height 5 with its collider still off.
		m_runner.transform.position = new Vector3(0f, 0f, 30f);
		EngineHost.Step(0.1f, 13);
		Assert.Equal(new Vector3(2f, 0f, 50f), first.transform.position);
		Assert.True(first.GetComponent<Collider>().enabled && Playing(first, "m_onLand"));
		Assert.Equal(5f, second.transform.position.y, 2);
		Assert.False(second.GetComponent<Collider>().enabled);
	}

	[Fact]
	public void AMineFiredFromABossOffTheCentreStagesAboveItsDestination()
	{
		// Moving the boss to x -3 leaves the staged position unchanged, so the queue place follows
		// the destination lane, not the boss.
		m_boss.transform.position = new Vector3(-3f, 0f, 0f);
		BossMineController mine = Fire(50f);
		EngineHost.Step(0.1f, 12);
		Assert.Equal(new Vector3(2f, 5f, 10f), mine.transform.position);
	}

	[Fact]
	public void AQueuedMineExpiresWhenTheRunnerStops()
	{
		BossMineController mine = Fire(50f);
		EngineHost.Step(0.1f, 12);
		m_runner.CurrentActualSpeed = 0f;
		// One step after the runner stops, the expire effect plays and the model is hidden while
		// the mine object itself remains.
		EngineHost.Step(0.1f);
		Assert.True(Playing(mine, "m_onExpire"));
		Assert.False(((GameObject)Field(mine, "m_renderableGameObject")).activeSelf);
		EngineHost.Step(1f, 2);
		// Unity's overloaded == reports a destroyed object as null, so these checks compare with
		// == rather than Assert.Null; the mine survives 2.1 s after the stop and is gone by 3.1 s.
		Assert.True(mine != null);
		EngineHost.Step(1f);
		Assert.True(mine == null);
	}

	[Fact]
	public void AMineThatHitsTheCharacterGoesAndTheBossPlaysItsHitEffects()
	{
		ParticleSystem hit = Make<ParticleSystem>();
		EngineHost.Set(m_boss.EffectsController, "m_playerHitParticles", hit);
		BossMineController mine = Fire(50f);
		// Called directly with no stepping: the mine object is deactivated and the boss's
		// player-hit particles are already playing.
		mine.OnHitCharacter();
		Assert.False(mine.gameObject.activeSelf);
		Assert.True(hit.isPlaying);
	}

	[Fact]
	public void ResetToOriginMovesTheMineAndItsDestinationByTheTranslation()
	{
		BossMineController mine = Fire(50f);
		EngineHost.Step(0.1f, 12);
		// A translation of -40 in z shifts the staged mine from z 10 to -30 and its destination
		// from z 50 to 10.
		EventDispatcher.GenerateEvent("ResetToOrigin", Matrix4x4.Translate(new Vector3(0f, 0f, -40f)));
		Assert.Equal(new Vector3(2f, 5f, -30f), mine.transform.localPosition);
		Assert.Equal(new Vector3(2f, 0f, 10f), mine.MineDestination.Location);
	}
}
