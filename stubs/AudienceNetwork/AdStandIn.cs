// Stand-in for Facebook's Audience Network ad SDK (AdView, InterstitialAd, RewardedVideoAd), headless:
// no ad ever fills. Every LoadAd fails on a later frame with "No fill", unless a test has set the
// ad kind's FillForTest switch: then the ad loads on a later frame, and a shown rewarded video
// completes and closes on a later frame. Callbacks are plain Actions (the SDK's own delegate types
// live in the game's src/AudienceNetwork folder, which this assembly cannot see).
using System;
using UnityEngine;

namespace AudienceNetwork
{
	/// <summary>What the three placements share: the id, a load that fills only when the kind's
	/// FillForTest is set, and the show of a loaded ad. Every callback runs on a later frame
	/// (Engine.Later), and not at all once the placement is disposed.</summary>
	public abstract class AdPlacement : IDisposable
	{
		public string PlacementId { get; private set; }
		bool m_bLoaded;
		bool m_bDisposed;

		protected AdPlacement(string placementId)
		{
			PlacementId = placementId;
		}

		protected abstract bool Fills { get; }
		protected abstract void DidLoad();
		protected abstract void DidFail(string error);

		public void LoadAd()
		{
			Later(() => {
				if (Fills) {
					m_bLoaded = true;
					DidLoad();
				} else {
					DidFail("No fill");
				}
			});
		}

		public bool IsValid() { return m_bLoaded && !m_bDisposed; }

		/// <summary>Shows the loaded ad (once: it is no longer loaded after) and runs then on a later
		/// frame; false when nothing is loaded.</summary>
		protected bool Show(string kind, bool once, Action then)
		{
			if (!IsValid()) return false;
			if (once) m_bLoaded = false;
			Debug.Log("[AudienceNetwork] " + kind + " shown: " + PlacementId);
			Later(then);
			return true;
		}

		void Later(Action a)
		{
			Engine.Later(() => { if (!m_bDisposed) a(); });
		}

		public void Dispose()
		{
			m_bDisposed = true;
			m_bLoaded = false;
		}
	}

	/// <summary>A banner (or rectangle) placement.</summary>
	public class AdView : AdPlacement
	{
		/// <summary>Test-facing: when true, banners load (on a later frame) instead of failing.</summary>
		public static bool FillForTest;
		static AdView() { Engine.Resetting += () => FillForTest = false; }

		public Action AdViewDidLoad;
		public Action<string> AdViewDidFailWithError;
		public Action AdViewWillLogImpression;

		public AdView(string placementId) : base(placementId) {}

		protected override bool Fills { get { return FillForTest; } }
		protected override void DidLoad() { if (AdViewDidLoad != null) AdViewDidLoad(); }
		protected override void DidFail(string error) { if (AdViewDidFailWithError != null) AdViewDidFailWithError(error); }

		/// <summary>Shows the loaded banner at y (screen points); false when nothing is loaded.</summary>
		public bool Show(double y)
		{
			return Show("banner", false, () => { if (AdViewWillLogImpression != null) AdViewWillLogImpression(); });
		}
	}

	/// <summary>A full-screen interstitial placement.</summary>
	public class InterstitialAd : AdPlacement
	{
		/// <summary>Test-facing: when true, interstitials load (on a later frame) instead of failing.</summary>
		public static bool FillForTest;
		static InterstitialAd() { Engine.Resetting += () => FillForTest = false; }

		public Action InterstitialAdDidLoad;
		public Action<string> InterstitialAdDidFailWithError;
		public Action InterstitialAdWillLogImpression;
		public Action InterstitialAdDidClose;

		public InterstitialAd(string placementId) : base(placementId) {}

		protected override bool Fills { get { return FillForTest; } }
		protected override void DidLoad() { if (InterstitialAdDidLoad != null) InterstitialAdDidLoad(); }
		protected override void DidFail(string error) { if (InterstitialAdDidFailWithError != null) InterstitialAdDidFailWithError(error); }

		/// <summary>Shows the loaded ad once; it closes on a later frame.</summary>
		public bool Show()
		{
			return Show("interstitial", true, () => {
				if (InterstitialAdWillLogImpression != null) InterstitialAdWillLogImpression();
				if (InterstitialAdDidClose != null) InterstitialAdDidClose();
			});
		}
	}

	/// <summary>A rewarded video placement.</summary>
	public class RewardedVideoAd : AdPlacement
	{
		/// <summary>Test-facing: when true, rewarded videos load (on a later frame) and, once shown,
		/// complete and close on a later frame.</summary>
		public static bool FillForTest;
		static RewardedVideoAd() { Engine.Resetting += () => FillForTest = false; }

		public Action RewardedVideoAdDidLoad;
		public Action<string> RewardedVideoAdDidFailWithError;
		public Action RewardedVideoAdWillLogImpression;
		public Action RewardedVideoAdComplete;
		public Action RewardedVideoAdDidClose;

		public RewardedVideoAd(string placementId) : base(placementId) {}

		protected override bool Fills { get { return FillForTest; } }
		protected override void DidLoad() { if (RewardedVideoAdDidLoad != null) RewardedVideoAdDidLoad(); }
		protected override void DidFail(string error) { if (RewardedVideoAdDidFailWithError != null) RewardedVideoAdDidFailWithError(error); }

		/// <summary>Plays the loaded video once: on a later frame it completes, then closes.</summary>
		public bool Show()
		{
			return Show("rewarded video", true, () => {
				if (RewardedVideoAdWillLogImpression != null) RewardedVideoAdWillLogImpression();
				if (RewardedVideoAdComplete != null) RewardedVideoAdComplete();
				if (RewardedVideoAdDidClose != null) RewardedVideoAdDidClose();
			});
		}
	}
}
