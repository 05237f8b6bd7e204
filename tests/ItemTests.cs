/*
 * Tests item data: the duration behaviours that read per-level or consumable values, the equality
 * and validity rules of SpriteDefinition, and how a sprite instance switches its loaded particle
 * effect.
 */
using System;
using SonicDash.Constants;
using SonicDash.SpriteBehaviour;
using SonicDash.Sprites;
using UnityEngine;
using Xunit;

public class ItemTests : EngineTest
{
	[Fact]
	public void DurationBehavioursGiveTheValueOfTheLevelOrNextLevelOrTheConsumableValueAndNoneWithoutAnItem()
	{
		// Worked values with levels {1,2,3} and consumable 5: level 1 gives 2, or 3 when the next
		// level is asked for; level 2 asking for the next level stays at 3; the consumable gives
		// 5; a null instance gives 0.
		SpriteBehaviourValuesFloat values = EngineHost.Set(EngineHost.Set(new SpriteBehaviourValuesFloat(), "m_durableLevelValues", new[] { 1f, 2f, 3f }), "m_consumableValue", 5f);
		RingMagnetDurationBehaviour magnet = Make<RingMagnetDurationBehaviour>("m_behaviourValues", values);
		ShieldDurationBehaviour shield = Make<ShieldDurationBehaviour>("m_behaviourValues", values);
		TwoTimesMultiplierDurationBehaviour multiplier = Make<TwoTimesMultiplierDurationBehaviour>("m_behaviourValues", values);
		DurableSprite durable = Make<DurableSprite>();
		SpriteInstance level1 = new DurableSpriteInstance(durable, magnet, 1);
		SpriteInstance top = new DurableSpriteInstance(durable, magnet, 2);
		SpriteInstance consumable = new ConsumableSpriteInstance(Make<ConsumableSprite>(), magnet);

		// The magnet, the shield and the multiplier factor all return the same numbers from these
		// shared values.
		foreach (Func<SpriteInstance, bool, float> value in new Func<SpriteInstance, bool, float>[] { magnet.GetExtraDuration, shield.GetExtraDuration, multiplier.GetDurationFactor })
		{
			Assert.Equal(new[] { 2f, 3f, 3f, 5f, 0f }, new[] { value(level1, false), value(level1, true), value(top, true), value(consumable, true), value(null, false) });
		}
	}

	[Fact]
	public void SpriteDefinitionsAreValidByTypeAndEqualByTypeAndExactName()
	{
		SpriteDefinition shield = SpriteDefinition.Create(SpriteDefines.SpriteType.Durable, "Shield");
		Assert.True(shield == SpriteDefinition.Create(SpriteDefines.SpriteType.Durable, "Shield"));
		Assert.Equal(shield.GetHashCode(), SpriteDefinition.Create(SpriteDefines.SpriteType.Durable, "Shield").GetHashCode());
		// Names compare case-sensitively, and a different type alone makes two definitions
		// unequal.
		Assert.True(shield != SpriteDefinition.Create(SpriteDefines.SpriteType.Durable, "shield"));
		Assert.False(shield.Equals(SpriteDefinition.Create(SpriteDefines.SpriteType.Consumable, "Shield")));
		// Validity comes from the type, not the name: a consumable with an empty name is valid
		// while CreateEmpty is not, yet CreateEmpty still differs from the default value.
		Assert.True(SpriteDefinition.Create(SpriteDefines.SpriteType.Consumable, string.Empty).IsValid());
		Assert.False(SpriteDefinition.CreateEmpty().IsValid());
		Assert.Equal(string.Empty, SpriteDefinition.CreateEmpty().Name);
		Assert.NotEqual(default(SpriteDefinition), SpriteDefinition.CreateEmpty());
	}

	[Fact]
	public void SpriteInstanceSwitchesItsLoadedEffectOnlyOnARealChange()
	{
		SpriteInstance instance = new ConsumableSpriteInstance(Make<ConsumableSprite>(), null);
		ParticleSystem effect = Make<ParticleSystem>();
		effect.gameObject.SetActive(false);
		// Before any load, activating only marks the instance active and leaves the effect object
		// alone.
		instance.SetEffectActive(true);
		Assert.True(instance.IsActive());
		Assert.False(effect.gameObject.activeSelf);

		instance.SetEffectActive(false);
		instance.OnSpriteInstanceLoad(new GameObject("item"), effect);
		instance.SetEffectActive(true);
		Assert.True(effect.gameObject.activeSelf);
		effect.gameObject.SetActive(false);
		// Asking for the state the instance already has does nothing, so the effect the test
		// turned off stays off.
		instance.SetEffectActive(true);
		Assert.False(effect.gameObject.activeSelf);

		effect.gameObject.SetActive(true);
		instance.OnSpriteInstanceUnload();
		// After unloading, deactivating clears the active state but no longer touches the
		// previously loaded effect.
		instance.SetEffectActive(false);
		Assert.False(instance.IsActive());
		Assert.True(effect.gameObject.activeSelf);
	}
}
