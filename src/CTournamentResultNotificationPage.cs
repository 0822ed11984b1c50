/*
 * UI page that holds the tournament-result notification texts and the OK and Redeem buttons; its
 * two click handlers and its per-frame Update have empty bodies.
 */
using UnityEngine;
using I2.Loc;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class CTournamentResultNotificationPage : RI_UIPage {

	public Text m_LastBonusNotificationtext;
    public Text m_FailureNotificationtext;
    public Text m_PayoutNotificationtext;
    public Text m_Queries_LastBonus;
    public Text m_Queries_PayeoutFailure;

    public Button OkButt;
    public Button RedeemButt;

    public void OnOkClick()
    {
    }

    public void OnRedeemClick()
    {
    }

    void Update()
    {
    }
}
