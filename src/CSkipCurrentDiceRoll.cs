/*
 * State that shows the skip-current-dice-roll page after the base entry logic runs. The page stays
 * up while the state is active, and OnExit hides it again.
 */
using UnityEngine;

public class CSkipCurrentDiceRoll : CInGameState
{
    public CSkipCurrentDiceRoll()
    {
    }

    public override void Init()
    {
        base.Init();
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.SkipCurrentRollDice;
    }

    public override void OnEnter()
    {
        base.OnEnter();

        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.SKIPCURRENTDICEROLL_PAGE);
    }

    public override void GameUpdate(float a_fDeltaTime)
    {
        base.GameUpdate(a_fDeltaTime);
    }

    public override void OnExit()
    {
        base.OnExit();
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SKIPCURRENTDICEROLL_PAGE);
    }
}
