/*
 * Drives the setup page for a local match. The user picks two, three or four players, which seats
 * or colour rotation to play, and classic or speed rules. The choices are written into the static
 * GameSettings fields and the CGameFSM.Instance.speedLudoIsOn flag, and they are still set when
 * OnNextClick switches to the in-game state. Init shows a two-player, classic default, then on a
 * deferred LeanTween call rebuilds the selection and replays any saved order from m_UIOrder
 * through the same click handlers a user would press. Each seat handler calls resetAll before
 * switching on one consistent set of markers and assigning m_playerColor. ChangePage, shared by
 * Init, EntryAnimationOver, OnNextClick and OnBackClick, allows only one navigation until the
 * entry animation next completes.
 */
using ELNONEX;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ELNONEX
{
	/// <summary>
	/// Every public field is a scene reference that this class only toggles, recolours or fills
	/// with text; none are created or looked up in code.
	/// </summary>
	public class CLocalPlayerMenuPage : RI_UIPage
	{
		/// <summary>
		/// Pawn and name images for the four colours; in two-player mode the active pair is drawn
		/// at full alpha and the other two at alpha 150.
		/// </summary>
		public Image m_redpawn;
		public Image m_greenpawn;
		public Image m_yellowpawn;
		public Image m_bluepawn;
		public Image m_redname;
		public Image m_greenname;
		public Image m_yellowname;
		public Image m_bluename;
		/// <summary>
		/// Labels for the player-count and variation choices; the selected one gets the highlight
		/// colour and the others teal.
		/// </summary>
		public Text m_2pText;
		public Text m_3pText;
		public Text m_4pText;
		public Text m_classicText;
		public Text m_speedText;

		/// <summary>
		/// Highlights for the two-, three- and four-player choice; the handlers keep exactly one of
		/// them active.
		/// </summary>
		public GameObject green2PObj;
		public GameObject green3PObj;
		public GameObject green4PObj;

		/// <summary>
		/// Three-player grid cells: the digit 1 to 3 matches rowNo 0 to 2 in the colour click
		/// handlers, and a tick and its glow are always switched together.
		/// </summary>
		public GameObject m_TickRed1, m_TickGreen1, m_TickYellow1, m_TickBlue1;
		public GameObject m_GlowRed1, m_GlowGreen1, m_GlowYellow1, m_GlowBlue1;

		public GameObject m_TickRed2, m_TickGreen2, m_TickYellow2, m_TickBlue2;
		public GameObject m_GlowRed2, m_GlowGreen2, m_GlowYellow2, m_GlowBlue2;

		public GameObject m_TickRed3, m_TickGreen3, m_TickYellow3, m_TickBlue3;
		public GameObject m_GlowRed3, m_GlowGreen3, m_GlowYellow3, m_GlowBlue3;

		/// <summary>
		/// Markers for the two two-player pairs, seats 0/1 and 2/3; the handlers turn on at most
		/// one.
		/// </summary>
		public GameObject m_Ply01, m_Ply23;
		/// <summary>
		/// Two-player ticks; Ply01Click and Ply23Click use m_TickRed and m_TickBlue as their
		/// already-selected guards.
		/// </summary>
		public GameObject m_TickRed, m_TickGreen, m_TickYellow, m_TickBlue;

		/// <summary>
		/// m_Player0 to m_Player3 mark the two-player seats, and m_Player00 to m_Player02 mark
		/// which rowNo was clicked in the three-player grid.
		/// </summary>
		public GameObject m_Player0, m_Player1, m_Player2, m_Player3,m_Player00,m_Player01,m_Player02;
		public GameObject m_Player01Select, m_Player02Select;

		public GameObject m_NormalSpeedLudotab;
		public GameObject m_NormalClassictab;

		public GameObject m_twoPlayers;
		public GameObject m_threePlayers;
		public GameObject m_fourPlayers;

		/// <summary>
		/// True for the pair last chosen by Ply01Click or Ply23Click; resetAll clears both, so both
		/// are false after a three-player seat click.
		/// </summary>
		public bool m_2P_ply01, m_2P_ply23;


		/// <summary>
		/// One-shot navigation lock shared by Init, EntryAnimationOver, OnNextClick and
		/// OnBackClick.
		/// </summary>
		public bool ChangePage = false;

	
		public GameObject TwoPlayerPanel;
		public GameObject ThreePlayerPanel;
		public GameObject FourPlayerPanel;

		/// <summary>
		/// Player-name labels per panel: four for two players, three for three and four for four;
		/// Init sets their font and localized text.
		/// </summary>
		public Text  m_2P_PlayerName_01, m_2P_PlayerName_02, m_2P_PlayerName_03, m_2P_PlayerName_04,	m_3P_PlayerName_01, m_3P_PlayerName_02, m_3P_PlayerName_03,	m_4P_PlayerName_01, m_4P_PlayerName_02, m_4P_PlayerName_03, m_4P_PlayerName_04;

		public Text m_AmountCoins, m_AmountReRolls;
		#region RI_UIPage methods.

		/// <summary>
		/// Clearing ChangePage here is what re-enables Next and Back; Init sets it true first, so
		/// taps made while the entry animation is still playing are ignored.
		/// </summary>
		protected override void EntryAnimationOver()
		{
			base.EntryAnimationOver();
			ChangePage = false;
		}
			
		#endregion
		protected override void OnStart()
		{
			base.OnStart();
		}
		#region RI_UIPage methods.
		/// <summary>
		/// Runs in two phases. The immediate part sets fonts and a two-player, classic highlight.
		/// The zero-delay LeanTween.delayedCall runs the rest on a later tween update, after this
		/// method and base.Init have returned.
		/// </summary>
		public override void Init()
		{
			base.Init();

	
			// Set true so Next and Back are blocked until EntryAnimationOver clears it.
			ChangePage = true;

			// Every player-name label gets the same font: MediumEnglish when the sound manager's
			// m_Englishlang flag is set, otherwise Hindi.
			if (CGameSoundManager.s_SoundManager.m_Englishlang)
			{
				m_2P_PlayerName_01.font = CGameFSM.Instance.MediumEnglish;
				m_2P_PlayerName_02.font = CGameFSM.Instance.MediumEnglish;
				m_2P_PlayerName_03.font = CGameFSM.Instance.MediumEnglish;
				m_2P_PlayerName_04.font = CGameFSM.Instance.MediumEnglish;
				m_3P_PlayerName_01.font = CGameFSM.Instance.MediumEnglish;
				m_3P_PlayerName_02.font = CGameFSM.Instance.MediumEnglish;
				m_3P_PlayerName_03.font = CGameFSM.Instance.MediumEnglish;
				m_4P_PlayerName_01.font = CGameFSM.Instance.MediumEnglish;
				m_4P_PlayerName_02.font = CGameFSM.Instance.MediumEnglish;
				m_4P_PlayerName_03.font = CGameFSM.Instance.MediumEnglish;
				m_4P_PlayerName_04.font = CGameFSM.Instance.MediumEnglish;
			}
			else
			{
				m_2P_PlayerName_01.font = CGameFSM.Instance.Hindi;
				m_2P_PlayerName_02.font = CGameFSM.Instance.Hindi;
				m_2P_PlayerName_03.font = CGameFSM.Instance.Hindi;
				m_2P_PlayerName_04.font = CGameFSM.Instance.Hindi;
				m_3P_PlayerName_01.font = CGameFSM.Instance.Hindi;
				m_3P_PlayerName_02.font = CGameFSM.Instance.Hindi;
				m_3P_PlayerName_03.font = CGameFSM.Instance.Hindi;
				m_4P_PlayerName_01.font = CGameFSM.Instance.Hindi;
				m_4P_PlayerName_02.font = CGameFSM.Instance.Hindi;
				m_4P_PlayerName_03.font = CGameFSM.Instance.Hindi;
				m_4P_PlayerName_04.font = CGameFSM.Instance.Hindi;
			}

		
			// Classic is the default; the deferred block sets this again, and only a saved
			// SelectVariation of 1 turns speed back on.
			CGameFSM.Instance.speedLudoIsOn = false;

			// The chosen option is drawn with the Color set here and the others in teal Color32(0,
			// 196, 202); the player-count and variation handlers use the same pairing.
			m_2pText.color = new Color(255, 255, 255, 255);
			m_4pText.GetComponent<Text>().color = new Color32(0, 196 , 202, 255);
			m_3pText.GetComponent<Text>().color = new Color32(0, 196, 202, 255);

			m_speedText.GetComponent<Text>().color = new Color32(0, 196, 202, 255);
			m_classicText.color = new Color(255, 255, 255, 255);

			// Red and yellow at full alpha and green and blue at 150 of 255 (about 59% opacity),
			// the same alpha pattern Ply01Click sets.
			m_redpawn.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
			m_redname.GetComponent<Image>().color = new Color32(255, 255, 255, 255);

			m_yellowpawn.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
			m_yellowname.GetComponent<Image>().color = new Color32(255, 255, 255, 255);


			m_greenpawn.GetComponent<Image>().color = new Color32(255, 255, 255, 150);
			m_greenname.GetComponent<Image>().color = new Color32(255, 255, 255, 150);

			m_bluepawn.GetComponent<Image>().color = new Color32(255, 255, 255, 150);
			m_bluename.GetComponent<Image>().color = new Color32(255, 255, 255, 150);

			green2PObj.SetActive(true);
			green3PObj.SetActive(false);
			green4PObj.SetActive(false);

			LeanTween.delayedCall(0, () =>
			{
				CGameFSM.Instance.speedLudoIsOn = false;


				// Builds a default close to Ply01Click plus RedClick(0) without sounds or logging.
				// It shows pair 0/1 through m_Ply01 with only the red tick and m_Player0, and the
				// three-player rotation Red1, Green2, Yellow3 with m_Player00.
				resetAll();
				m_Ply01.SetActive(true);
				m_2P_ply01 = true;
				m_2P_ply23 = false;
				m_Ply23.SetActive(false);
				m_TickRed.SetActive(true);
				m_TickGreen.SetActive(false);
				m_TickYellow.SetActive(false);
				m_TickBlue.SetActive(false);
				m_GlowRed1.SetActive(true);
				m_GlowGreen1.SetActive(false);
				m_GlowYellow1.SetActive(false);
				m_GlowBlue1.SetActive(false);
				m_TickRed1.SetActive(true);
				m_TickGreen1.SetActive(false);
				m_TickYellow1.SetActive(false);
				m_TickBlue1.SetActive(false);

				m_GlowRed2.SetActive(false);
				m_GlowGreen2.SetActive(true);
				m_GlowYellow2.SetActive(false);
				m_GlowBlue2.SetActive(false);

				m_TickRed2.SetActive(false);
				m_TickGreen2.SetActive(true);
				m_TickYellow2.SetActive(false);
				m_TickBlue2.SetActive(false);

				m_GlowRed3.SetActive(false);
				m_GlowGreen3.SetActive(false);
				m_GlowYellow3.SetActive(true);
				m_GlowBlue3.SetActive(false);

				m_TickRed3.SetActive(false);
				m_TickGreen3.SetActive(false);
				m_TickYellow3.SetActive(true);
				m_TickBlue3.SetActive(false);

				m_Player0.SetActive(true);
				m_Player1.SetActive(false);
				m_Player2.SetActive(false);
				m_Player3.SetActive(false);


				m_Player00.SetActive(true);
				m_Player01.SetActive(false);
				m_Player02.SetActive(false);


				m_Player01Select.SetActive(true);
				m_Player02Select.SetActive(false);


				m_NormalSpeedLudotab.SetActive(false);
				m_NormalClassictab.SetActive(true);

				m_twoPlayers.SetActive(true);
				m_threePlayers.SetActive(false);
				m_fourPlayers.SetActive(false);

				// The stored settings start as two players with Red, the colour Ply01Click would
				// also assign.
				GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;
				GameSettings.m_playerColor = CPlayer.PawnColor.Red;

				Debug.Log("Init");
				// Concatenating with an empty string turns the profile's coin and reroll counts
				// into text.
				m_AmountCoins.text = "" + CGameFSM.Instance.DataManager.m_userProfile.m_Coins;
				m_AmountReRolls.text = "" + CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll;

				TwoPlayerPanel.SetActive(true);
				ThreePlayerPanel.SetActive(false);
				FourPlayerPanel.SetActive(false);


				// The two-player panel's four labels repeat Player1Text and Player2Text, once for
				// each pair.
				m_2P_PlayerName_01.text = I2.Loc.ScriptLocalization.Player1Text;
				m_2P_PlayerName_02.text = I2.Loc.ScriptLocalization.Player2Text;
				m_2P_PlayerName_03.text = I2.Loc.ScriptLocalization.Player1Text;
				m_2P_PlayerName_04.text = I2.Loc.ScriptLocalization.Player2Text;

				m_3P_PlayerName_01.text = I2.Loc.ScriptLocalization.Player1Text;
				m_3P_PlayerName_02.text = I2.Loc.ScriptLocalization.Player2Text;
				m_3P_PlayerName_03.text = I2.Loc.ScriptLocalization.Player3Text;

				m_4P_PlayerName_01.text = I2.Loc.ScriptLocalization.Player1Text;
				m_4P_PlayerName_02.text = I2.Loc.ScriptLocalization.Player2Text;
				m_4P_PlayerName_03.text = I2.Loc.ScriptLocalization.Player3Text;
				m_4P_PlayerName_04.text = I2.Loc.ScriptLocalization.Player4Text;


				// A saved UI order is replayed through the public click handlers, so each replayed
				// choice also plays the button sound and logs its analytics action. SelectPlayer
				// 0, 1 and 2 map to two, three and four players, and any other value keeps the
				// two-player default. Because m_TickRed and m_TickRed1 are already on, the
				// Ply01Click and RedClick(0) those handlers make hit their guards and keep the
				// default seats.
				if (GameFSM.DataManager.m_UIOrder != null)
				{
					switch (GameFSM.DataManager.m_UIOrder.localPlayerMenuUIOrder.SelectPlayer)
					{
						case 0:
							OnTwoPlayerClick();
							break;
						case 1:
							OnThreePlayerClick();
							break;
						case 2:
							OnFourPlayerClick();
							break;
						default:
							break;
					}

					// SelectVariation 1 selects speed and every other value classic; the tab
					// objects are switched here because OnClassicClick and OnSpeedLudoClick only
					// recolour the labels.
					switch (GameFSM.DataManager.m_UIOrder.localPlayerMenuUIOrder.SelectVariation)
					{

						case 0:
							OnClassicClick();
							m_NormalClassictab.gameObject.SetActive(true);
							m_NormalSpeedLudotab.gameObject.SetActive(false);
							break;
						case 1:
							OnSpeedLudoClick();
							m_NormalClassictab.gameObject.SetActive(false);
							m_NormalSpeedLudotab.gameObject.SetActive(true);
							break;
						default:
							OnClassicClick();
							m_NormalClassictab.gameObject.SetActive(true);
							m_NormalSpeedLudotab.gameObject.SetActive(false);
							break;
					}
				}
			});
		}

		public override void PlayExitAnimation()
		{
			base.PlayExitAnimation();
			Debug.Log("Play Exit Animation");
		}

		public override void PlayEntryAnimation()
		{
			base.PlayEntryAnimation();
			Debug.Log("Local player Play Animation ");
		}

		#endregion

		/// <summary>
		/// Turns off every seat indicator: all player markers, the four two-player ticks, both pair
		/// and selection markers, and all twelve tick and twelve glow objects of the three-player
		/// grid, and clears both pair flags. Panels, text colours, pawn alpha and GameSettings are
		/// left alone, so each caller must switch on a complete new set and assign m_playerColor
		/// itself.
		/// </summary>
		void resetAll()
		{
			m_Player0.SetActive(false);
			m_Player1.SetActive(false);
			m_Player2.SetActive(false);
			m_Player3.SetActive(false);

			m_Player00.SetActive(false);
			m_Player01.SetActive(false);
			m_Player02.SetActive(false);

			m_TickRed.SetActive(false);
			m_TickYellow.SetActive(false);
			m_TickGreen.SetActive(false);
			m_TickBlue.SetActive(false);

			m_Ply01.SetActive(false);
			m_2P_ply01 = false;
			m_2P_ply23 = false;
			m_Ply23.SetActive(false);

			m_TickRed1.SetActive(false);
			m_TickRed2.SetActive(false);
			m_TickRed3.SetActive(false);

			m_GlowRed1.SetActive(false);
			m_GlowRed2.SetActive(false);
			m_GlowRed3.SetActive(false);

			m_TickBlue1.SetActive(false);
			m_TickBlue2.SetActive(false);
			m_TickBlue3.SetActive(false);

			m_GlowBlue1.SetActive(false);
			m_GlowBlue2.SetActive(false);
			m_GlowBlue3.SetActive(false);

			m_TickGreen1.SetActive(false);
			m_TickGreen2.SetActive(false);
			m_TickGreen3.SetActive(false);

			m_GlowGreen1.SetActive(false);
			m_GlowGreen2.SetActive(false);
			m_GlowGreen3.SetActive(false);

			m_TickYellow1.SetActive(false);
			m_TickYellow2.SetActive(false);
			m_TickYellow3.SetActive(false);

			m_GlowYellow1.SetActive(false);
			m_GlowYellow2.SetActive(false);
			m_GlowYellow3.SetActive(false);


			m_Player01Select.SetActive(false);
			m_Player02Select.SetActive(false);

		}
		#region Selection

		/// <summary>
		/// The grid has four rotations of three cells: Red1/Green2/Yellow3 (Red), Red2/Green3/Blue1
		/// (blue), Blue2/Red3/Yellow1 (Yellow) and Green1/Yellow2/Blue3 (green). Clicking any cell
		/// selects its whole rotation and stores its colour, so RedClick(0) and GreenClick(1) give
		/// the same ticks and Red; rowNo only picks m_Player00, m_Player01 or m_Player02. rowNo n
		/// checks suffix n+1, an already ticked cell does nothing, not even the sound, and rowNo
		/// outside 0 to 2 is ignored.
		/// </summary>
		public void RedClick(int rowNo)
		{
			switch (rowNo)
			{
				case 0:
					if (!m_TickRed1.activeSelf)
					{
						CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);

						resetAll();
						m_TickRed1.SetActive(true);
						m_TickGreen2.SetActive(true);
						m_TickYellow3.SetActive(true);

						m_GlowRed1.SetActive(true);
						m_GlowGreen2.SetActive(true);
						m_GlowYellow3.SetActive(true);

						m_Player00.SetActive(true);
						GameSettings.m_playerColor = CPlayer.PawnColor.Red;
					}
					break;
				// Red2 belongs to the Red2/Green3/Blue1 rotation, whose colour is blue.
				case 1:
					if (!m_TickRed2.activeSelf)
					{
						resetAll();
						CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
						m_GlowRed2.SetActive(true);
						m_GlowGreen3.SetActive(true);
						m_GlowBlue1.SetActive(true);
						m_TickRed2.SetActive(true);
						m_TickGreen3.SetActive(true);
						m_TickBlue1.SetActive(true);
						m_Player01.SetActive(true);
						GameSettings.m_playerColor = CPlayer.PawnColor.blue;
					}
					break;
				// Red3 belongs to the Blue2/Red3/Yellow1 rotation, so Yellow is stored.
				case 2:
					if (!m_TickRed3.activeSelf)
					{
						resetAll();
						CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
						m_TickBlue2.SetActive(true);
						m_TickRed3.SetActive(true);
						m_TickYellow1.SetActive(true);

						m_GlowBlue2.SetActive(true);
						m_GlowRed3.SetActive(true);
						m_GlowYellow1.SetActive(true);
						m_Player02.SetActive(true);
						GameSettings.m_playerColor = CPlayer.PawnColor.Yellow;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Same scheme as RedClick: Green1 picks Green1/Yellow2/Blue3 (green), Green2 picks
		/// Red1/Green2/Yellow3 (Red) and Green3 picks Red2/Green3/Blue1 (blue).
		/// </summary>
		public void GreenClick(int rowNo)
		{
			switch (rowNo)
			{
				case 0:
					if (!m_TickGreen1.activeSelf)
					{
						resetAll();
						CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
						m_TickGreen1.SetActive(true);
						m_TickYellow2.SetActive(true);
						m_TickBlue3.SetActive(true);

						m_GlowGreen1.SetActive(true);
						m_GlowYellow2.SetActive(true);
						m_GlowBlue3.SetActive(true);
						m_Player00.SetActive(true);
						GameSettings.m_playerColor = CPlayer.PawnColor.green;

					}
					break;
				case 1:
					if (!m_TickGreen2.activeSelf)
					{
						resetAll();
						CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
						m_TickRed1.SetActive(true);
						m_TickGreen2.SetActive(true);
						m_TickYellow3.SetActive(true);

						m_GlowRed1.SetActive(true);
						m_GlowGreen2.SetActive(true);
						m_GlowYellow3.SetActive(true);
						m_Player01.SetActive(true);
						GameSettings.m_playerColor = CPlayer.PawnColor.Red;
					}
					break;
				case 2:
					if (!m_TickGreen3.activeSelf)
					{
						resetAll();
						CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
						m_TickRed2.SetActive(true);
						m_TickGreen3.SetActive(true);
						m_TickBlue1.SetActive(true);

						m_GlowRed2.SetActive(true);
						m_GlowGreen3.SetActive(true);
						m_GlowBlue1.SetActive(true);
						m_Player02.SetActive(true);
						GameSettings.m_playerColor = CPlayer.PawnColor.blue;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Yellow1 picks Blue2/Red3/Yellow1 (Yellow), Yellow2 picks Green1/Yellow2/Blue3 (green)
		/// and Yellow3 picks Red1/Green2/Yellow3 (Red).
		/// </summary>
		public void YellowClick(int rowNo)
		{
			switch (rowNo)
			{
				case 0:
					if (!m_TickYellow1.activeSelf)
					{
						resetAll();
						CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
						m_TickBlue2.SetActive(true);
						m_TickRed3.SetActive(true);
						m_TickYellow1.SetActive(true);

						m_GlowBlue2.SetActive(true);
						m_GlowRed3.SetActive(true);
						m_GlowYellow1.SetActive(true);
						m_Player00.SetActive(true);
						GameSettings.m_playerColor = CPlayer.PawnColor.Yellow;
					}
					break;
				case 1:
					if (!m_TickYellow2.activeSelf)
					{
						resetAll();
						CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
						m_TickGreen1.SetActive(true);
						m_TickYellow2.SetActive(true);
						m_TickBlue3.SetActive(true);

						m_GlowGreen1.SetActive(true);
						m_GlowYellow2.SetActive(true);
						m_GlowBlue3.SetActive(true);
						m_Player01.SetActive(true);
						GameSettings.m_playerColor = CPlayer.PawnColor.green;
					}
					break;
				case 2:
					if (!m_TickYellow3.activeSelf)
					{
						resetAll();
						CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
						m_TickRed1.SetActive(true);
						m_TickGreen2.SetActive(true);
						m_TickYellow3.SetActive(true);

						m_GlowRed1.SetActive(true);
						m_GlowGreen2.SetActive(true);
						m_GlowYellow3.SetActive(true);
						m_Player02.SetActive(true);
						GameSettings.m_playerColor = CPlayer.PawnColor.Red;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Blue1 picks Red2/Green3/Blue1 (blue), Blue2 picks Blue2/Red3/Yellow1 (Yellow) and Blue3
		/// picks Green1/Yellow2/Blue3 (green).
		/// </summary>
		public void BlueClick(int rowNo)
		{
			switch (rowNo)
			{
				case 0:
					if (!m_TickBlue1.activeSelf)
					{
						resetAll();
						CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
						m_TickRed2.SetActive(true);
						m_TickGreen3.SetActive(true);
						m_TickBlue1.SetActive(true);

						m_GlowRed2.SetActive(true);
						m_GlowGreen3.SetActive(true);
						m_GlowBlue1.SetActive(true);
						m_Player00.SetActive(true);
						GameSettings.m_playerColor = CPlayer.PawnColor.blue;
					}
					break;
				case 1:
					if (!m_TickBlue2.activeSelf)
					{
						resetAll();
						CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
						m_TickBlue2.SetActive(true);
						m_TickRed3.SetActive(true);
						m_TickYellow1.SetActive(true);

						m_GlowBlue2.SetActive(true);
						m_GlowRed3.SetActive(true);
						m_GlowYellow1.SetActive(true);
						GameSettings.m_playerColor = CPlayer.PawnColor.Yellow;
						m_Player01.SetActive(true);
					}
					break;
				case 2:
					if (!m_TickBlue3.activeSelf)
					{
						resetAll();
						CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
						m_TickGreen1.SetActive(true);
						m_TickYellow2.SetActive(true);
						m_TickBlue3.SetActive(true);

						m_GlowGreen1.SetActive(true);
						m_GlowYellow2.SetActive(true);
						m_GlowBlue3.SetActive(true);
						GameSettings.m_playerColor = CPlayer.PawnColor.green;
						m_Player02.SetActive(true);
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// The analytics action is logged on every call, but the rest runs only when m_TickRed is
		/// off, so repeat clicks and calls from OnTwoPlayerClick keep an existing selection. It
		/// marks players 0 and 1, ticks red and green, stores Red, and brightens red and yellow
		/// while dimming green and blue to alpha 150.
		/// </summary>
		public void Ply01Click()
		{
			CGameFSM.Instance.DataManager.LogSwrveAction("action.lomu.2ply01click", null);
			if (!m_TickRed.activeSelf)
			{
				resetAll();
				CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
				m_Player0.SetActive(true);
				m_Player1.SetActive(true);
				m_Ply01.SetActive(true);
				m_2P_ply01 = true;
				m_2P_ply23 = false;
				m_TickRed.SetActive(true);
				m_TickGreen.SetActive(true);
				m_Player01Select.SetActive(true);
				GameSettings.m_playerColor = CPlayer.PawnColor.Red;

				////Selection

				m_redpawn.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				m_redname.GetComponent<Image>().color = new Color32(255, 255, 255, 255);

				m_yellowpawn.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				m_yellowname.GetComponent<Image>().color = new Color32(255, 255, 255, 255);

				m_greenpawn.GetComponent<Image>().color = new Color32(255, 255, 255, 150);
				m_greenname.GetComponent<Image>().color = new Color32(255, 255, 255, 150);

				m_bluepawn.GetComponent<Image>().color = new Color32(255, 255, 255, 150);
				m_bluename.GetComponent<Image>().color = new Color32(255, 255, 255, 150);
			}
		}

		/// <summary>
		/// Counterpart of Ply01Click for the second pair, guarded by m_TickBlue: it marks players 2
		/// and 3, ticks yellow and blue, stores green, and brightens green and blue while dimming
		/// red and yellow to alpha 150.
		/// </summary>
		public void Ply23Click()
		{
			CGameFSM.Instance.DataManager.LogSwrveAction("action.lomu.2ply23click", null);
			if (!m_TickBlue.activeSelf)
			{
				resetAll();
				m_Player2.SetActive(true);
				m_Player3.SetActive(true);
				CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
				m_2P_ply01 = false;
				m_2P_ply23 = true;
				m_Ply23.SetActive(true);
				m_TickYellow.SetActive(true);
				m_TickBlue.SetActive(true);
				m_Player02Select.SetActive(true);
				GameSettings.m_playerColor = CPlayer.PawnColor.green;

				////Selection

				m_greenpawn.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				m_greenname.GetComponent<Image>().color = new Color32(255, 255, 255, 255);

				m_bluepawn.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
				m_bluename.GetComponent<Image>().color = new Color32(255, 255, 255, 255);

				m_redpawn.GetComponent<Image>().color = new Color32(255, 255, 255, 150);
				m_redname.GetComponent<Image>().color = new Color32(255, 255, 255, 150);
				m_yellowpawn.GetComponent<Image>().color = new Color32(255, 255, 255, 150);
				m_yellowname.GetComponent<Image>().color = new Color32(255, 255, 255, 150);
			}
		}

		#endregion

		void Update()
		{
			
		}

		#region Next Button

		/// <summary>
		/// ChangePage makes this run once per page visit, and it stays true afterwards, so Back is
		/// locked out too until EntryAnimationOver clears it. The work is deferred by
		/// m_DelayExitTime after the exit animation starts. The start event then sends level as
		/// m_Level plus one (a profile at level 4 sends 5), along with coins, rerolls and the
		/// player-count enum.
		/// </summary>
		public void OnNextClick()
		{
			if (!ChangePage)
			{
				ChangePage = true;
				PlayExitAnimation();
				LeanTween.delayedCall(m_DelayExitTime, () =>
				{
					var Params = new Dictionary<string, object>
					{
						{"level", CGameFSM.Instance.DataManager.m_userProfile.m_Level+1},
						{"tier2", CGameFSM.Instance.DataManager.m_userProfile.m_Coins},
						{"tier3", CGameFSM.Instance.DataManager.m_userProfile.m_noOfReroll},
						{"context", GameSettings.m_NoOfPlayer}
					};
					// speedLudoIsOn, last set by OnSpeedLudoClick or OnClassicClick, picks between
					// the classic and speed start event names.
					if (!CGameFSM.Instance.speedLudoIsOn)
					{
						CGameFSM.Instance.DataManager.LogSwrveAction("action.lomu_cl.game_start", Params);
					}
					else
					{
						CGameFSM.Instance.DataManager.LogSwrveAction("action.lomu_sl.game_start", Params);
					}
					Debug.Log(GameSettings.m_NoOfPlayer + " GameSettings.m_playerColor  " + GameSettings.m_playerColor);
					CGameFSM.Instance.ChangeToInGameState();
					CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
				});
			}
		}
		#endregion

		#region Back Button
		/// <summary>
		/// Same one-shot guard and delayed flow as OnNextClick, but the sound plays before logging,
		/// and the back event sends the coin count under "context" with the fixed "lomu" tier
		/// before returning to the main menu.
		/// </summary>
		public void OnBackClick()
		{
			if (!ChangePage)
			{
				ChangePage = true;
				PlayExitAnimation();
				LeanTween.delayedCall(m_DelayExitTime, () =>
				{
					CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
					var Params = new Dictionary<string, object>
					{
						{"level", CGameFSM.Instance.DataManager.m_userProfile.m_Level+1},
						{"context", CGameFSM.Instance.DataManager.m_userProfile.m_Coins},
						{"tier1", "lomu"}
					};
					CGameFSM.Instance.DataManager.LogSwrveAction("action.back_to_main_menu", Params);
					CGameFSM.Instance.ChangeToMainMenu();
				});
			}
		}
		#endregion

		/// <summary>
		/// Shows the two-player tab and panel, stores TwoPlayer, then hands seat choice to
		/// Ply01Click, which keeps the current selection if the red two-player tick is still on.
		/// </summary>
		public void OnTwoPlayerClick()
		{
			CGameFSM.Instance.DataManager.LogSwrveAction("action.lomu.twoplyclick", null);
			CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
			Debug.Log("OnTwoPlayerClick");
			m_twoPlayers.SetActive(true);
			m_threePlayers.SetActive(false);
			m_fourPlayers.SetActive(false);

			TwoPlayerPanel.SetActive(true);
			ThreePlayerPanel.SetActive(false);
			FourPlayerPanel.SetActive(false);

			GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.TwoPlayer;

			Ply01Click();


			green2PObj.SetActive(true);
			green3PObj.SetActive(false);
			green4PObj.SetActive(false);

			m_2pText.color = new Color(255, 255, 255, 255);
			m_4pText.GetComponent<Text>().color = new Color32(0, 196, 202, 255);
			m_3pText.GetComponent<Text>().color = new Color32(0, 196, 202, 255);
		}

		/// <summary>
		/// Same pattern with RedClick(0), which resets to the Red1/Green2/Yellow3 rotation and Red
		/// unless Red1 is already ticked.
		/// </summary>
		public void OnThreePlayerClick()
		{
			CGameFSM.Instance.DataManager.LogSwrveAction("action.lomu.threeplyclick", null);
			CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
			Debug.Log("OnThreePlayerClick");
			m_twoPlayers.SetActive(false);
			m_threePlayers.SetActive(true);
			m_fourPlayers.SetActive(false);


			TwoPlayerPanel.SetActive(false);
			ThreePlayerPanel.SetActive(true);
			FourPlayerPanel.SetActive(false);

			GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.ThreePlayer;
			RedClick(0);


			green2PObj.SetActive(false);
			green3PObj.SetActive(true);
			green4PObj.SetActive(false);

			m_3pText.color = new Color(255, 255, 255, 255);
			m_2pText.GetComponent<Text>().color = new Color32(0, 196, 202, 255);
			m_4pText.GetComponent<Text>().color = new Color32(0, 196, 202, 255);
		}

		/// <summary>
		/// Unlike the other counts, this makes no seat call, so GameSettings.m_playerColor and
		/// every tick and glow object keep whatever the previous selection set.
		/// </summary>
		public void OnFourPlayerClick()
		{
			CGameFSM.Instance.DataManager.LogSwrveAction("action.lomu.fourplyclick", null);
			CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
			Debug.Log("OnFourPlayerClick");
			m_twoPlayers.SetActive(false);
			m_threePlayers.SetActive(false);
			m_fourPlayers.SetActive(true);


			TwoPlayerPanel.SetActive(false);
			ThreePlayerPanel.SetActive(false);
			FourPlayerPanel.SetActive(true);

			GameSettings.m_NoOfPlayer = GameSettings.NoOfPlayer.FourPlayer;

			green2PObj.SetActive(false);
			green3PObj.SetActive(false);
			green4PObj.SetActive(true);

			m_4pText.color = new Color(255, 255, 255, 255);
			m_2pText.GetComponent<Text>().color = new Color32(0, 196, 202, 255);
			m_3pText.GetComponent<Text>().color = new Color32(0, 196, 202, 255);
		}
		/// <summary>
		/// Leaves the page directly, without the ChangePage guard or exit animation that Next and
		/// Back use; the reroll handler below does the same.
		/// </summary>
		public void OnCoinPlusClick()
		{
			CGameFSM.Instance.DataManager.LogSwrveAction("action.lomu.costore_click", null);
			CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
			CGameFSM.Instance.ChangeToMoreCoinsMenu();
		}

		public void OnReRollPlusClick()
		{
			CGameFSM.Instance.DataManager.LogSwrveAction("action.lomu.restore_click", null);
			CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
			CGameFSM.Instance.ChangeToMoreBoardsMenu();
		}

		/// <summary>
		/// Only the global flag and the two variation labels change here; the tab objects are not
		/// touched.
		/// </summary>
		public void OnSpeedLudoClick()// SpeedLudo is On
		{
			CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
            CGameFSM.Instance.DataManager.LogSwrveAction("action.lomu.speedludoclick", null);
			CGameFSM.Instance.speedLudoIsOn = true;

			m_classicText.GetComponent<Text>().color = new Color32(0,196,202,255);
			m_speedText.color = new Color(255, 255, 255, 255);
		}

		/// <summary>
		/// Mirror of OnSpeedLudoClick, clearing the flag and swapping which label is highlighted.
		/// </summary>
		public void OnClassicClick()
		{
			CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
            CGameFSM.Instance.DataManager.LogSwrveAction("action.lomu.classicludoclick", null);
            CGameFSM.Instance.speedLudoIsOn = false;

			m_speedText.GetComponent<Text>().color = new Color32(0, 196, 202, 255);
			m_classicText.color = new Color(255, 255, 255, 255);

		}


		/// <summary>
		/// Opens the speed rules popup over this page and hides the ad named "ludo_ingame_banner";
		/// the classic rules handler below does not hide it.
		/// </summary>
		public void OnSpluQMarkClick()
        {
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
            RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.SPEED_LUDO_POPUP_PAGE);
            CGameFSM.Instance.DataManager.LogSwrveAction("action.lomu.speedludoqmarkclick", null);
            CGameFSM.Instance.DataManager.hideAd("ludo_ingame_banner");
        }

        public void OnClassicQMarkClick()
        {
            CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.ButtonPressed, 1.0f, 1.0f);
            CGameFSM.Instance.DataManager.LogSwrveAction("action.lomu.classicludoqmarkclick", null);
            RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.CLASSIC_RULE_PAGE);
        }
	}

}
