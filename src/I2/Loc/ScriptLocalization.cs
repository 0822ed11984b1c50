/*
 * Gives code typed access to translated terms. Each static property calls Get with a fixed term
 * string, translated fresh on every read. Every Get overload forwards to GetTermTranslation and
 * fills unspecified arguments with defaults: line length 0 and numbers not ignored.
 */
namespace I2.Loc
{
	public static class ScriptLocalization
	{
		/// <summary>
		/// Default overload: the RTL fix follows IsRight2Left, so it is applied only while the
		/// current language is right-to-left.
		/// </summary>
		public static string Get (string Term)
		{
			return LocalizationManager.GetTermTranslation(Term, LocalizationManager.IsRight2Left, 0, false);
		}

		/// <summary>
		/// Lets the caller force the RTL fix on or off, whatever the current language's direction.
		/// </summary>
		public static string Get (string Term, bool FixForRTL)
		{
			return LocalizationManager.GetTermTranslation (Term, FixForRTL, 0, false);
		}

		/// <summary>
		/// Adds the max line length used for RTL fixing. Numbers are still not ignored.
		/// </summary>
		public static string Get (string Term, bool FixForRTL, int maxLineLengthForRTL)
		{
			return LocalizationManager.GetTermTranslation (Term, FixForRTL, maxLineLengthForRTL, false);
		}

		/// <summary>
		/// Full form. The other three overloads reduce to this same call with fixed values.
		/// </summary>
		public static string Get (string Term, bool FixForRTL, int maxLineLengthForRTL, bool ignoreNumbers )
		{
			return LocalizationManager.GetTermTranslation( Term, FixForRTL, maxLineLengthForRTL, ignoreNumbers );
		}
		
		/// <summary>
		/// These properties are lookups, not cached values. Each read calls Get again, so the text
		/// follows language switches, and a missing term yields whatever GetTermTranslation returns
		/// for it.
		/// </summary>
		public static string ChatText1 	{ get { return Get ("ChatText1"); } }

		/// <summary>
		/// ChatText10 comes after ChatText1 only because the entries are in string order. The order
		/// of properties has no effect on lookup.
		/// </summary>
		public static string ChatText10 	{ get { return Get ("ChatText10"); } }

		public static string ChatText11 	{ get { return Get ("ChatText11"); } }

		public static string ChatText12 	{ get { return Get ("ChatText12"); } }

		public static string ChatText13 	{ get { return Get ("ChatText13"); } }

		public static string ChatText14 	{ get { return Get ("ChatText14"); } }

		public static string ChatText15 	{ get { return Get ("ChatText15"); } }

		public static string ChatText16 	{ get { return Get ("ChatText16"); } }

		public static string ChatText17 	{ get { return Get ("ChatText17"); } }

		public static string ChatText2 	{ get { return Get ("ChatText2"); } }

		public static string ChatText3 	{ get { return Get ("ChatText3"); } }

		public static string ChatText4 	{ get { return Get ("ChatText4"); } }

		public static string ChatText5 	{ get { return Get ("ChatText5"); } }

		public static string ChatText6 	{ get { return Get ("ChatText6"); } }

		public static string ChatText7 	{ get { return Get ("ChatText7"); } }

		public static string ChatText8 	{ get { return Get ("ChatText8"); } }

		public static string ChatText9 	{ get { return Get ("ChatText9"); } }

		/// <summary>
		/// Property name and term string are identical here and in most entries. The places where
		/// they differ are noted below.
		/// </summary>
		public static string CoinInLudoText 	{ get { return Get ("CoinInLudoText"); } }

		public static string ConnectionText 	{ get { return Get ("ConnectionText"); } }

		/// <summary>
		/// The underscore is part of the term itself, so the name still matches the string exactly.
		/// </summary>
		public static string Guest_IDText 	{ get { return Get ("Guest_IDText"); } }

		public static string MatchFoundText 	{ get { return Get ("MatchFoundText"); } }

		public static string NextBonusText 	{ get { return Get ("NextBonusText"); } }

		public static string NoMatchFoundText 	{ get { return Get ("NoMatchFoundText"); } }

		public static string NoPlayersOnlineText 	{ get { return Get ("NoPlayersOnlineText"); } }

		public static string NosuchroomexistText 	{ get { return Get ("NosuchroomexistText"); } }

		public static string OfferText 	{ get { return Get ("OfferText"); } }

		public static string PWIFRoomCodeText 	{ get { return Get ("PWIFRoomCodeText"); } }

		public static string Player1Text 	{ get { return Get ("Player1Text"); } }

		public static string Player2Text 	{ get { return Get ("Player2Text"); } }

		public static string Player3Text 	{ get { return Get ("Player3Text"); } }

		public static string Player4Text 	{ get { return Get ("Player4Text"); } }

		public static string PlayerNameText 	{ get { return Get ("PlayerNameText"); } }

		public static string RemovePlyTitleText 	{ get { return Get ("RemovePlyTitleText"); } }

		public static string SaleText 	{ get { return Get ("SaleText"); } }

		public static string TitleText 	{ get { return Get ("TitleText"); } }

		public static string VsLocalMultiplayerText 	{ get { return Get ("VsLocalMultiplayerText"); } }

		public static string VsPlayWithFriendText 	{ get { return Get ("VsPlayWithFriendText"); } }

		public static string WantToRemovePlyText 	{ get { return Get ("WantToRemovePlyText"); } }

		public static string WonText 	{ get { return Get ("WonText"); } }

		public static string XPInLudoText 	{ get { return Get ("XPInLudoText"); } }

		public static string YouLoseText 	{ get { return Get ("YouLoseText"); } }

		public static string YouText 	{ get { return Get ("YouText"); } }

		public static string VsFriendsText 	{ get { return Get ("VsFriendsText"); } }

		public static string VsComputerText 	{ get { return Get ("VsComputerText"); } }

		/// <summary>
		/// Here the name differs from the term: the term contains a space, which an identifier
		/// cannot hold. Renaming the term means changing this string, not the property.
		/// </summary>
		public static string Vs_MultiplayerText 	{ get { return Get ("Vs MultiplayerText"); } }

		public static string CoinsRewardedText 	{ get { return Get ("CoinsRewardedText"); } }

		public static string CoinsText 	{ get { return Get ("CoinsText"); } }

		public static string ReRollRewardedText 	{ get { return Get ("ReRollRewardedText"); } }

		public static string ReRollText 	{ get { return Get ("ReRollText"); } }

		public static string SearchingText 	{ get { return Get ("SearchingText"); } }

		public static string EntryText 	{ get { return Get ("EntryText"); } }

		public static string WinText 	{ get { return Get ("WinText"); } }

		/// <summary>
		/// YouWonText, YouLostText and YouWinText are distinct terms from WonText and YouLoseText
		/// above. Each property maps only to its own string.
		/// </summary>
		public static string YouWonText 	{ get { return Get ("YouWonText"); } }

		public static string YouLostText 	{ get { return Get ("YouLostText"); } }

		public static string YouWinText 	{ get { return Get ("YouWinText"); } }

		public static string InsufficientCoinsText 	{ get { return Get ("InsufficientCoinsText"); } }

		public static string SharePlayText 	{ get { return Get ("SharePlayText"); } }

		public static string LevelUpShareText 	{ get { return Get ("LevelUpShareText"); } }

		public static string TBDText 	{ get { return Get ("TBDText"); } }

		public static string TotalLosesText 	{ get { return Get ("TotalLosesText"); } }

		public static string TotalWinsText 	{ get { return Get ("TotalWinsText"); } }

		public static string NextDayBonusText 	{ get { return Get ("NextDayBonusText"); } }

		/// <summary>
		/// Guest10Name sits before Guest1Name because of string ordering. The ten guest-name terms
		/// are separate entries, each read on its own.
		/// </summary>
		public static string Guest10Name 	{ get { return Get ("Guest10Name"); } }

		public static string Guest1Name 	{ get { return Get ("Guest1Name"); } }

		public static string Guest2Name 	{ get { return Get ("Guest2Name"); } }

		public static string Guest3Name 	{ get { return Get ("Guest3Name"); } }

		public static string Guest4Name 	{ get { return Get ("Guest4Name"); } }

		public static string Guest5Name 	{ get { return Get ("Guest5Name"); } }

		public static string Guest6Name 	{ get { return Get ("Guest6Name"); } }

		public static string Guest7Name 	{ get { return Get ("Guest7Name"); } }

		public static string Guest8Name 	{ get { return Get ("Guest8Name"); } }

		public static string Guest9Name 	{ get { return Get ("Guest9Name"); } }

		public static string LoginText 	{ get { return Get ("LoginText"); } }

		public static string LogoutText 	{ get { return Get ("LogoutText"); } }

		public static string DayText 	{ get { return Get ("DayText"); } }

		public static string EndsinText 	{ get { return Get ("EndsinText"); } }

		public static string StartsInText 	{ get { return Get ("StartsInText"); } }

		/// <summary>
		/// ddText through secsText are separate terms, each translated independently of the others.
		/// </summary>
		public static string ddText 	{ get { return Get ("ddText"); } }

		public static string hrsText 	{ get { return Get ("hrsText"); } }

		public static string minsText 	{ get { return Get ("minsText"); } }

		public static string secsText 	{ get { return Get ("secsText"); } }

		public static string NAText 	{ get { return Get ("NAText"); } }

		public static string RsSymbolText 	{ get { return Get ("RsSymbolText"); } }

		public static string ClassicText 	{ get { return Get ("ClassicText"); } }

		public static string SpeedLudoText 	{ get { return Get ("SpeedLudoText"); } }

		/// <summary>
		/// The terms 4P and 2P start with a digit, so their properties carry a leading underscore
		/// while the strings keep the bare term.
		/// </summary>
		public static string _4P 	{ get { return Get ("4P"); } }

		public static string _2P 	{ get { return Get ("2P"); } }

		public static string Rank_Text 	{ get { return Get ("Rank_Text"); } }

		/// <summary>
		/// colonText and PercentText are also terms, so this punctuation and these symbols come
		/// from the translation data for the current language.
		/// </summary>
		public static string colonText 	{ get { return Get ("colonText"); } }

		public static string PercentText 	{ get { return Get ("PercentText"); } }

		public static string unabletoVerifyText 	{ get { return Get ("unabletoVerifyText"); } }

		public static string verifiedText 	{ get { return Get ("verifiedText"); } }

		/// <summary>
		/// To add a term, add another one-line property calling Get with the exact term string.
		/// </summary>
		public static string InvalidMobileNumberText 	{ get { return Get ("InvalidMobileNumberText"); } }
	}
}
