/*
 * State entered when the connection is lost. On entry it caches the network manager, sets the
 * rejoin-attempt count to eight, turns the rejoin request on and clears the rejoined flag. It also
 * shows the no-connection object and hides the skip-timer page so that no turn countdown runs
 * meanwhile.
 */
using UnityEngine;

public class DisconnctedGameState : CInGameState
{
	public DisconnctedGameState()
	{

	}

	public override void Init()
	{ 
		base.Init();
	}

	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.DisconnectedState;
	}

	public override void OnEnter()
	{
		base.OnEnter();

		m_PhotonNetworkManager = CGameFSM.Instance.photonNetworkManager;
		m_PhotonNetworkManager.attempToReJoin = 8;
		m_PhotonNetworkManager.rejoinRoom = true;
        m_PhotonNetworkManager.roomRejoined = false;

        CGameFSM.Instance.noConnectionObj.gameObject.SetActive(true);

        Debug.Log("On Enter Disconntected State");

        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SKIPTIMER_PAGE);
    }

    public override void OnExit()
	{
		base.OnExit();
	}

	public override void GameUpdate(float a_fDeltaTime)
	{
		base.GameUpdate(a_fDeltaTime);
	}

	public void AttemptReJoinRoom()
	{

	}
}
