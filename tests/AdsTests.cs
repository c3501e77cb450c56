/*
 * Runs the ads scene through a Session of scripted commands on a 1920 by 1080 screen. Each
 * on-screen button is clicked in turn, and the test checks the log line it produces and the
 * banner, margin and rule state it leaves on the AdmobVNTIS component. It also checks that
 * Chartboost shows an ad only after one has been cached.
 */
using UnityEngine;
using Xunit;

public class AdsTests
{
	[Fact]
	public void EachAdButtonReachesItsAdCallAndChartboostShowsOnlyACachedAd()
	{
		Session session = new Session("size 1920 1080");
		// Loading the scene already logs the Chartboost start-up and one cached Default ad, so the
		// first ShowAd further down has an ad to show.
		Assert.Equal(new[] { "scene ads", "chartboost init YOUR_CHARTBOOST_APP_ID", "chartboost cached Default" }, session.Run("scene ads"));
		AdmobVNTIS admob = GameObject.Find("AdmobVNTISObject").GetComponent<AdmobVNTIS>();

		Assert.Equal("banner shown", session.Run("click ShowBanner")[0]);
		Assert.True(admob.bannerShown);
		Assert.Contains(session.Screen(), l => l.StartsWith("text ShowBanner \"576 324\""));
		Assert.Equal("banner hidden", session.Run("click HideBanner")[0]);
		Assert.False(admob.bannerShown);

		session.Run("click ShowMargin");
		Assert.Equal(new[] { 0.3f, 0.3f }, new[] { admob.marginLeft, admob.marginTop });
		session.Run("click ShowRules");
		Assert.Equal(new[] { AdmobVNTIS.Rules.ALIGN_PARENT_LEFT, AdmobVNTIS.Rules.CENTER_VERTICAL }, admob.rules);
		session.Run("click MarginAndAlign");
		// MarginAndAlign replaces both the margins and the rule list that the two clicks before it
		// set, so one call overwrites the earlier state.
		Assert.Equal(new[] { 0.1f, 0f }, new[] { admob.marginLeft, admob.marginTop });
		Assert.Equal(new[] { AdmobVNTIS.Rules.ALIGN_PARENT_BOTTOM }, admob.rules);
		Assert.Equal("interstitial shown", session.Run("click LoadInterstitial")[0]);

		Assert.Equal(new[] { "chartboost shown Default" }, session.Run("send Chartboost ShowAd"));
		// The first ShowAd used up the cached ad, so a second ShowAd logs nothing until CacheAd
		// fills the cache again.
		Assert.Empty(session.Run("send Chartboost ShowAd"));
		Assert.Equal(new[] { "chartboost cached Default", "chartboost shown Default" }, session.Run("send Chartboost CacheAd", "send Chartboost ShowAd"));
	}
}
