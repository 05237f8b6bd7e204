/*
 * Drives the age gate and three advert managers on the stub engine. Each test builds components
 * with Make, steps frames through EngineHost, and checks in order the calls that
 * HLPluginController and Lorsalio.Ads record. A reward is expected only when the host reports the
 * video finished or completed. Every shown advert must end with an inactive call to both
 * recorders.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using SonicDash;
using SonicDash.AgeLimit;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : EngineTest
{
	private static AgeLimitFeatureRestriction Restrictions(params FeatureRestriction[] restrictions)
	{
		AgeLimitFeatureRestriction featureRestriction = new AgeLimitFeatureRestriction();
		featureRestriction.m_featureRestrictionOverideList.AddRange(restrictions);
		return featureRestriction;
	}

	private static FeatureRestriction Blocked(string feature, params FeatureRestrictionRegionOveride[] overides)
	{
		// Blocked by default except in the listed regions; the test below expects a DE override to
		// lift the block under de-DE.
		return new FeatureRestriction { m_name = feature, m_defaultBlockValue = true, m_regionOverideList = new List<FeatureRestrictionRegionOveride>(overides) };
	}

	/// <summary>
	/// On a device that takes adverts, the player state loads, after the managers have started unless
	/// it was in the scene first, then the player gives an age.
	/// </summary>
	private static void LoadPlayerAged(int age, RuntimePlatform platform = RuntimePlatform.Android)
	{
		EngineHost.SetPlatform(platform);
		EngineHost.Step();
		PlayerState state = PlayerState.Instance;
		EngineHost.Step();
		state.PlayersAge = age;
		// Steps once more after the age is set, so a manager that reacts to the age in its frame
		// updates has done so before the caller's asserts.
		EngineHost.Step();
	}

	[Fact]
	public void AgeLimitManagerBlocksControlledFeaturesUntilTheAgeIsSetAndForPlayersUnderTheLimitByRegion()
	{
		// CurrentCulture belongs to the test's thread, so it is restored in finally to keep the
		// region checks from leaking into later tests.
		CultureInfo culture = CultureInfo.CurrentCulture;
		AgeLimitManager gate = Make<AgeLimitManager>("m_featureRestriction", Restrictions(Blocked(AgeLimitManager.Social, new FeatureRestrictionRegionOveride { m_region = "DE" }), new FeatureRestriction { m_name = "Chat", m_regionOverideList = new List<FeatureRestrictionRegionOveride>() }));
		try
		{
			// Before any age is given, every controlled feature reads as blocked, even Chat, whose
			// default is unblocked.
			Assert.Equal((true, true, true), (gate.AgeNotSet, gate.CanChangeAge, gate.IsFeatureBlocked("Chat")));
			Assert.False(gate.IsFeatureBlocked("Leaderboards"));
			// RewardedAdverts is controlled on the platform the test starts with, though it is not
			// in the list; on Android below it is not.
			Assert.True(gate.IsFeatureControlled(AgeLimitManager.RewardedAdverts) && gate.IsFeatureBlocked(AgeLimitManager.RewardedAdverts));

			PlayerState.Instance.PlayersAge = 12;
			// 12 is under the limit and 13 meets it, as the last assert shows; the age can't be
			// changed again at once.
			Assert.Equal((false, false, false), (gate.AgeNotSet, gate.IsOldEnough, gate.CanChangeAge));
			PlayerState.Instance.PlayersAgeDateSet = new HLTime.HLDateTime { CurrentTime = DateTime.UtcNow.AddHours(-2) };
			Assert.True(gate.CanChangeAge);

			CultureInfo.CurrentCulture = new CultureInfo("en-GB");
			// ClearCachedData drops the framework's cached culture and region data so lookups
			// follow the new culture.
			CultureInfo.CurrentCulture.ClearCachedData();
			// With the age set, Chat follows its unblocked default, while Social stays blocked in
			// GB, a region its override does not name.
			Assert.Equal((true, false), (gate.IsFeatureBlocked(AgeLimitManager.Social), gate.IsFeatureBlocked("Chat")));
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			CultureInfo.CurrentCulture.ClearCachedData();
			// de-DE matches the DE override, so Social is no longer blocked for the 12-year-old.
			Assert.False(gate.IsFeatureBlocked(AgeLimitManager.Social));

			EngineHost.SetPlatform(RuntimePlatform.Android);
			Assert.False(gate.IsFeatureControlled(AgeLimitManager.RewardedAdverts));
			PlayerState.Instance.PlayersAge = 13;
			Assert.True(gate.IsOldEnough);
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
			culture.ClearCachedData();
		}
	}

	[Fact]
	public void AgeLimitManagerLogsAPlayerUnderTheLimitOutOfSocialServices()
	{
		SLPluginSocial.Login();
		Make<AgeLimitManager>();
		LoadPlayerAged(30);
		Assert.True(SLPluginSocial.IsSocialLoggedIn());
		PlayerState.Instance.PlayersAge = 9;
		Assert.False(SLPluginSocial.IsSocialLoggedIn());
	}

	[Fact]
	public void UnityAdsStartWithThePlayerStateFirstInTheSceneRewardOnlyAVideoTheHostFinishesAndEndEveryAd()
	{
		// Reading the instance before the manager is made puts the player state in the scene
		// first.
		PlayerState first = PlayerState.Instance;
		UnityAdsManager ads = Make<UnityAdsManager>();
		Assert.False(ads.IsRewardedVideoReady());
		LoadPlayerAged(20);
		Assert.True(ads.IsRewardedVideoReady() && ads.IsInterstitialReady());

		ads.ShowRewardedVideo();
		// With no show result from the host, the video ends without a reward and only AdInactive
		// is recorded.
		Assert.Equal(new[] { "AdInactive unityads" }, Lorsalio.Ads.Calls);
		Advertisement.SetShowResult(ShowResult.Finished);
		ads.ShowRewardedVideo();
		ads.ShowInterstitial();
		// Each of the three shows, the failed one included, brackets the advert with
		// Ads3rdPartyActive then Ads3rdPartyInactive.
		Assert.Equal(new[] { "Ads3rdPartyActive unityads", "Ads3rdPartyInactive unityads", "Ads3rdPartyActive unityads", "Ads3rdPartyInactive unityads", "Ads3rdPartyActive unityads", "Ads3rdPartyInactive unityads" }, HLPluginController.Instance.Calls);
		Assert.Equal(new[] { "AdInactive unityads", "AdIncentivisedVideoComplete unityads", "AdInactive unityads", "AdInactive unityads" }, Lorsalio.Ads.Calls);
	}

	[Fact]
	public void UnityAdsStartWithTheGameIdOfTheDevicesPlatform()
	{
		Make<UnityAdsManager>("iosGameId", "ios game");
		LoadPlayerAged(20, RuntimePlatform.IPhonePlayer);
		Assert.Equal("ios game", Advertisement.GameId);
	}

	[Fact]
	public void SupersonicAdsStartWithThePlayerStateFirstInTheSceneRewardOnlyAVideoTheHostCompletesAndEndEveryVideo()
	{
		PlayerState first = PlayerState.Instance;
		SupersonicAdsManager ads = Make<SupersonicAdsManager>();
		Assert.False(ads.IsVideoReady());
		LoadPlayerAged(20);
		Assert.True(ads.IsVideoReady());
		Assert.Equal(HLPlugin.Utils.GetDeviceAdId(), IronSource.Agent.UserId);

		ads.ShowRewardedVideo();
		// The video's end arrives in the frame loop, so a frame is stepped before checking; just
		// after a show, the last call is still Ads3rdPartyActive.
		EngineHost.Step();
		Assert.Equal(new[] { "AdInactive supersonic" }, Lorsalio.Ads.Calls);
		Assert.Equal("Ads3rdPartyInactive supersonic", HLPluginController.Instance.Calls[^1]);
		IronSource.SetVideoCompletes(true);
		ads.ShowRewardedVideo();
		Assert.Equal("Ads3rdPartyActive supersonic", HLPluginController.Instance.Calls[^1]);
		EngineHost.Step();
		Assert.Equal(new[] { "AdInactive supersonic", "AdIncentivisedVideoComplete supersonic", "AdInactive supersonic" }, Lorsalio.Ads.Calls);
		Assert.Equal("Ads3rdPartyInactive supersonic", HLPluginController.Instance.Calls[^1]);
		EngineHost.ApplicationPause(true);
		Assert.True(IronSource.Agent.Paused);
	}

	[Fact]
	public void TapdaqStartsAfterTheAgeGateAndShowsCrossPromotionAndMoreGames()
	{
		TapdaqAdsManager ads = Make<TapdaqAdsManager>("m_crossPromotionPlacementID", "promo");
		LoadPlayerAged(20);
		Assert.True(ads.IsInitialised() && ads.IsCrossPromotionAvailable() && ads.IsMoreGamesAvailable());

		Assert.True(ads.ShowCrossPromotion());
		// A cross promotion shows once; a second show fails though it still reads as available.
		Assert.False(ads.ShowCrossPromotion());
		Assert.True(ads.IsCrossPromotionAvailable());
		ads.ShowMoreGames();
		Assert.False(ads.IsMoreGamesAvailable());
		Assert.Equal(new[] { "Ads3rdPartyActive Tapdaq", "Ads3rdPartyInactive Tapdaq", "Ads3rdPartyActive Tapdaq", "Ads3rdPartyInactive Tapdaq" }, HLPluginController.Instance.Calls);
		Assert.Equal(new[] { "AdInactive Tapdaq", "AdInactive Tapdaq" }, Lorsalio.Ads.Calls);
	}

	[Fact]
	public void BlockedAdvertsKeepEveryAdServiceFromStarting()
	{
		Make<AgeLimitManager>("m_featureRestriction", Restrictions(Blocked(AgeLimitManager.IntersitialAdverts), Blocked(AgeLimitManager.RewardedAdverts)));
		UnityAdsManager unityAds = Make<UnityAdsManager>();
		SupersonicAdsManager supersonic = Make<SupersonicAdsManager>();
		TapdaqAdsManager tapdaq = Make<TapdaqAdsManager>();
		LoadPlayerAged(12);
		// With both advert kinds blocked by default and a 12-year-old player, none of the three
		// services starts.
		Assert.False(unityAds.IsServiceAvailable() || supersonic.IsServiceAvailable() || tapdaq.IsInitialised());
	}
}
