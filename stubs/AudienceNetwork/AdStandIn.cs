// Stand-in for Facebook's Audience Network ad SDK (AdView, InterstitialAd, RewardedVideoAd), headless:
// no ad ever fills. Every LoadAd fails on a later frame with "No fill", unless a test has set the
// ad kind's FillForTest switch: then the ad loads on a later frame, and a shown rewarded video
// completes and closes on a later frame. Callbacks are plain Actions (the SDK's own delegate types
// live in the game's src/AudienceNetwork folder, which this assembly cannot see).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AudienceNetwork
{
	/// <summary>Runs the ads' callbacks from the engine's Frame event, one frame after they were queued.</summary>
	internal static class AdFrameQueue
	{
		static List<Action> s_Queue = new List<Action>();
		static bool s_Hooked;

		public static void Later(Action a_action)
		{
			if (!s_Hooked) {
				s_Hooked = true;
				Engine.Frame += OnFrame;
				Engine.Resetting += OnResetting;
			}
			s_Queue.Add(a_action);
		}

		static void OnFrame()
		{
			if (s_Queue.Count == 0)
				return;
			List<Action> due = s_Queue;
			s_Queue = new List<Action>();
			foreach (Action a in due) {
				try {
					a();
				} catch (Exception e) {
					Debug.Log("AudienceNetwork callback threw: " + e);
				}
			}
		}

		static void OnResetting()
		{
			s_Queue.Clear();
			AdView.FillForTest = false;
			InterstitialAd.FillForTest = false;
			RewardedVideoAd.FillForTest = false;
		}
	}

	/// <summary>A banner (or rectangle) placement.</summary>
	public class AdView : IDisposable
	{
		/// <summary>Test-facing: when true, banners load (on a later frame) instead of failing.</summary>
		public static bool FillForTest;

		public Action AdViewDidLoad;
		public Action<string> AdViewDidFailWithError;
		public Action AdViewWillLogImpression;
		public Action AdViewDidClick;

		public string PlacementId { get; private set; }
		bool m_bLoaded;
		bool m_bDisposed;
		bool m_bShown;

		public AdView(string placementId)
		{
			PlacementId = placementId;
		}

		public void LoadAd()
		{
			AdFrameQueue.Later(() => {
				if (m_bDisposed) return;
				if (FillForTest) {
					m_bLoaded = true;
					if (AdViewDidLoad != null) AdViewDidLoad();
				} else if (AdViewDidFailWithError != null) {
					AdViewDidFailWithError("No fill");
				}
			});
		}

		public bool IsValid() { return m_bLoaded && !m_bDisposed; }

		/// <summary>Shows the loaded banner at y (screen points); false when nothing is loaded.</summary>
		public bool Show(double y)
		{
			if (!IsValid()) return false;
			m_bShown = true;
			Debug.Log("[AudienceNetwork] banner shown: " + PlacementId);
			if (AdViewWillLogImpression != null) AdFrameQueue.Later(() => { if (!m_bDisposed && AdViewWillLogImpression != null) AdViewWillLogImpression(); });
			return true;
		}

		public bool IsShown { get { return m_bShown && !m_bDisposed; } }

		public void Dispose()
		{
			m_bDisposed = true;
			m_bLoaded = false;
			m_bShown = false;
		}
	}

	/// <summary>A full-screen interstitial placement.</summary>
	public class InterstitialAd : IDisposable
	{
		/// <summary>Test-facing: when true, interstitials load (on a later frame) instead of failing.</summary>
		public static bool FillForTest;

		public Action InterstitialAdDidLoad;
		public Action<string> InterstitialAdDidFailWithError;
		public Action InterstitialAdWillLogImpression;
		public Action InterstitialAdDidClick;
		public Action InterstitialAdDidClose;

		public string PlacementId { get; private set; }
		bool m_bLoaded;
		bool m_bDisposed;

		public InterstitialAd(string placementId)
		{
			PlacementId = placementId;
		}

		public void LoadAd()
		{
			AdFrameQueue.Later(() => {
				if (m_bDisposed) return;
				if (FillForTest) {
					m_bLoaded = true;
					if (InterstitialAdDidLoad != null) InterstitialAdDidLoad();
				} else if (InterstitialAdDidFailWithError != null) {
					InterstitialAdDidFailWithError("No fill");
				}
			});
		}

		public bool IsValid() { return m_bLoaded && !m_bDisposed; }

		/// <summary>Shows the loaded ad once; it closes on a later frame.</summary>
		public bool Show()
		{
			if (!IsValid()) return false;
			m_bLoaded = false;
			Debug.Log("[AudienceNetwork] interstitial shown: " + PlacementId);
			AdFrameQueue.Later(() => {
				if (m_bDisposed) return;
				if (InterstitialAdWillLogImpression != null) InterstitialAdWillLogImpression();
				if (InterstitialAdDidClose != null) InterstitialAdDidClose();
			});
			return true;
		}

		public void Dispose()
		{
			m_bDisposed = true;
			m_bLoaded = false;
		}
	}

	/// <summary>A rewarded video placement.</summary>
	public class RewardedVideoAd : IDisposable
	{
		/// <summary>Test-facing: when true, rewarded videos load (on a later frame) and, once shown,
		/// complete and close on a later frame.</summary>
		public static bool FillForTest;

		public Action RewardedVideoAdDidLoad;
		public Action<string> RewardedVideoAdDidFailWithError;
		public Action RewardedVideoAdWillLogImpression;
		public Action RewardedVideoAdDidClick;
		public Action RewardedVideoAdComplete;
		public Action RewardedVideoAdDidClose;

		public string PlacementId { get; private set; }
		bool m_bLoaded;
		bool m_bDisposed;

		public RewardedVideoAd(string placementId)
		{
			PlacementId = placementId;
		}

		public void LoadAd()
		{
			AdFrameQueue.Later(() => {
				if (m_bDisposed) return;
				if (FillForTest) {
					m_bLoaded = true;
					if (RewardedVideoAdDidLoad != null) RewardedVideoAdDidLoad();
				} else if (RewardedVideoAdDidFailWithError != null) {
					RewardedVideoAdDidFailWithError("No fill");
				}
			});
		}

		public bool IsValid() { return m_bLoaded && !m_bDisposed; }

		/// <summary>Plays the loaded video once: on a later frame it completes, then closes.</summary>
		public bool Show()
		{
			if (!IsValid()) return false;
			m_bLoaded = false;
			Debug.Log("[AudienceNetwork] rewarded video shown: " + PlacementId);
			AdFrameQueue.Later(() => {
				if (m_bDisposed) return;
				if (RewardedVideoAdWillLogImpression != null) RewardedVideoAdWillLogImpression();
				if (RewardedVideoAdComplete != null) RewardedVideoAdComplete();
				if (RewardedVideoAdDidClose != null) RewardedVideoAdDidClose();
			});
			return true;
		}

		public void Dispose()
		{
			m_bDisposed = true;
			m_bLoaded = false;
		}
	}
}
