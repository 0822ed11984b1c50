/*
 * Drives one board pawn: it moves the pawn tile by tile with iTween, keeps its track indices and
 * tile membership current, finds captures, and sends captured pawns back home. A local move starts
 * in MovePawn, which Update calls when the pawn is clicked; it tweens one tile, and OnReach then
 * updates indices and tile lists. OnReach calls MovePawn again while steps remain, or at zero
 * checks for a capture and hands the turn on through the gameplay state. A captured pawn flies
 * home through PlayKillAnimation and a chain of scale-bounce callbacks that ends in OnHomeReach,
 * which also hands the turn on. MovePawnSync and OnReachSync repeat the index bookkeeping in one
 * synchronous loop, and SetPawnAtTileIndex snaps the pawn onto a tile. All paths share game state
 * through CGameFSM.Instance, above all CurrentPlayer.m_bAnyPawnIsMoveing, which is set while a
 * pawn is in motion and blocks clicks in Update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class CPawn : MonoBehaviour
{
	/// <summary>
	/// Update accepts a click only from a pawn in Select; OnReach sets Idle when the steps run out
	/// and Moving while more remain.
	/// </summary>
	public enum PawnStatus
	{
		Idle,
		Select,
		Moving,
		AtHomeTile
	}

	/// <summary>
	/// Set from the tile type after each step; the capture scan in OnReach only takes pawns whose
	/// status is OnNormalTile.
	/// </summary>
	public enum PawnTileStatus
	{
		Home,
		OnNormalTile,
		OnSafeTile,
		Reached,
		Killed,
	}

	public int m_ID ;								// 0,1,2,3
	public float posX;
	public float posY;
	/// <summary>
	/// Path position of this pawn: -1 while caged, 0 after leaving the cage, 51 on the turn tile
	/// into the home stretch, and 56 is where the dice weights are reset.
	/// </summary>
	public int currentTileIndex;
	/// <summary>
	/// Index on the shared track, counted 0..51 and wrapping 51 to 0; on the home stretch it
	/// becomes 100 and then counts up from there.
	/// </summary>
	public int globalTileIndex;
	/// <summary>
	/// Value globalTileIndex is restored to whenever the pawn returns home.
	/// </summary>
	public int initialGlobalTileIndexVal = -1;
	public bool iHaveACompany;
	/// <summary>
	/// Steps still to take in the current move; OnReach lowers it and keeps calling MovePawn until
	/// it reaches 0.
	/// </summary>
	public int m_CurrentDiceNumber ;

	//only for sync
	public bool sync;
	/// <summary>
	/// Index recorded when a move made with the sync flag ends in OnReach, at the same moment the
	/// flag is cleared.
	/// </summary>
	public int m_NewCurrentTileIndex;

	/// <summary>
	/// Selection base; Update spins it while it is active and hides it on a click.
	/// </summary>
	public SpriteRenderer m_base;
	public SpriteRenderer m_Round;
	public Animator m_Animator;
	public string m_AnimatorName;

	public GameObject m_SuggestionArrow;

	public PawnTileStatus m_PawnTileStatus;
	public PawnStatus m_PawnStatus;
	public CTile HomeTile;
	public CTile CurrentTile;
	public CPlayer m_player;

	Vector3 position;
	/// <summary>
	/// Depth given to every tween target and kept on the local paths; the sync paths use -15
	/// instead.
	/// </summary>
	float zvalue = 15.0f;

	//for sync
	float movetimeSync = 0.05f;
	/// <summary>
	/// Time of one step's move tween; the scale pulse uses half of it for each leg, so the pulse
	/// ends with the move.
	/// </summary>
	float movetime = 0.2f ;
	/// <summary>
	/// Time of each tile-by-tile step back in KillPawn and KillPawnSync.
	/// </summary>
	float killmovetime = 0.03f;

	public GameObject killObject;
	public GameObject tempKillObject;
	public GameObject yellowConfetti;
	public GameObject redConfetti;
	public GameObject greenConfetti;
	public GameObject blueConfetti;
	public GameObject tempConfetti;
	public GameObject XP_text;
	public GameObject tempXP_text;


	/// <summary>
	/// Angle that keeps growing by 5 per second for the spinning base.
	/// </summary>
	float anglesZ;

	public GameObject m_effect;
	/// <summary>
	/// Kill effects still in flight or waiting out their three-second delay before they are
	/// destroyed.
	/// </summary>
	public List<GameObject> m_lstOfEffect;

	public void PlayStartAnimation()
	{
		m_Animator.Play(m_AnimatorName);
	}

	/// <summary>
	/// Walks a captured pawn back one tile per tween; OnPrevReach calls it again with the new
	/// currentTileIndex, so the argument reaching 0 sends the pawn home. For example, from index 2
	/// it steps to 1 and then to 0, and only then jumps to HomeTile.
	/// </summary>
	public void KillPawn(int a_diceNumber)
	{
		CGameFSM .Instance.InGameFSM.CurrentPlayer.m_bAnyPawnIsMoveing = true;

		if(a_diceNumber == 0)
		{
			position = HomeTile.transform.position;
			position.z = zvalue;
			// OnHomeReach runs when this tween completes; it resets the pawn and hands the turn
			// on.
			iTween.MoveTo(this.gameObject, iTween.Hash("position", position, "time", this.killmovetime, "easeType", iTween.EaseType.easeInOutCubic, "oncomplete", "OnHomeReach", "oncompletetarget", this.gameObject));
		}
		else
		{
			// Only the tween starts here; the index and tile change in OnPrevReach when it
			// completes.
			position = CurrentTile.PrevTile.transform.position;
			position.z =  zvalue;

			iTween.MoveTo(this.gameObject, iTween.Hash("position", position, "time", this.killmovetime, "easeType", iTween.EaseType.easeInOutCubic, "oncomplete", "OnPrevReach", "oncompletetarget", this.gameObject));	
		}
	}

	/// <summary>
	/// This is the mirrored form of KillPawn. -1 means go straight home. Otherwise each step back
	/// ends in OnPrevReachSync, which calls back here with the pawn's new index.
	/// </summary>
	public void KillPawnSync(int a_diceNumber)
	{
		CGameFSM .Instance.InGameFSM.CurrentPlayer.m_bAnyPawnIsMoveing = true;

		if(a_diceNumber == -1)
		{
			OnHomeReachSync();
		}
		else if(a_diceNumber == currentTileIndex)
		{
			// A call that passes the pawn's own currentTileIndex lands here, logs, and leaves the
			// pawn where it is.
			Debug.Log("Actual pawn greater than original value $$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$");
		}

		else
		{
			position = CurrentTile.PrevTile.transform.position;
			position.z =  zvalue;

			iTween.MoveTo(this.gameObject, iTween.Hash("position", position, "time", this.killmovetime, "easeType", iTween.EaseType.easeInOutCubic, "oncomplete", "OnPrevReachSync", "oncompletetarget", this.gameObject));	
		}
	}

	/// <summary>
	/// Same reset as OnHomeReach, but it does not touch the turn state or the rotation, and it puts
	/// z at -15.
	/// </summary>
	public void OnHomeReachSync()
	{
		Debug.Log("Tile Reach Home Sync SuccessFully");

		Vector3 t_position = transform.position;
		t_position.z = -15.0f;
		transform.position = t_position;

		m_PawnStatus = PawnStatus.Idle;
		m_PawnTileStatus = PawnTileStatus.Home;
		currentTileIndex = -1;

		// The pawn leaves the old tile's list before CurrentTile changes, so no tile ever holds it
		// twice.
		CurrentTile.RemovePawnFromList(this);

		CurrentTile = HomeTile;
		CurrentTile.AddPawnToList(this);
		CGameFSM .Instance.InGameFSM.CurrentPlayer.m_bAnyPawnIsMoveing = false;

		globalTileIndex = initialGlobalTileIndexVal;
	}

	/// <summary>
	/// Moves the bookkeeping one tile back, then asks KillPawnSync to go on from the new index.
	/// </summary>
	public void OnPrevReachSync()
	{
		currentTileIndex--;
		globalTileIndex--;
		CurrentTile.RemovePawnFromList(this);

		CurrentTile = CurrentTile.PrevTile.GetComponent<CTile>();
		CurrentTile.AddPawnToList(this);

		KillPawnSync(currentTileIndex);
		m_PawnStatus = PawnStatus.Moving;

		Vector3 t_position = transform.position;
		t_position.z = -15.0f;
		transform.position = t_position;
	}

	/// <summary>
	/// Ends both kill paths: it resets the pawn to its caged state and calls
	/// setPlayerAfterDiceRoll, so the turn moves on only after the captured pawn is home.
	/// </summary>
	public void OnHomeReach()
	{
		Debug.Log("Tile Reach Home SuccessFully");
		// Set before setPlayerAfterDiceRoll, so the flag is already true when that method runs.
		CGameFSM .Instance.InGameFSM.m_gameplayState.m_IsPawnKill = true;

		CGameFSM .Instance.InGameFSM.m_gameplayState.setPlayerAfterDiceRoll();
		Vector3 t_position = transform.position;
		t_position.z = zvalue;
		transform.position = t_position;
		transform.rotation = Quaternion.EulerAngles(new Vector3(0.0f, 0.0f, 0.0f));

		m_PawnStatus = PawnStatus.Idle;
		m_PawnTileStatus = PawnTileStatus.Home;
		// -1 is the caged index that MovePawn checks before it applies the cage-exit roll rule.
		currentTileIndex = -1;

		CurrentTile.RemovePawnFromList(this);

		CurrentTile = HomeTile;
		CurrentTile.AddPawnToList(this);
		CGameFSM .Instance.InGameFSM.CurrentPlayer.m_bAnyPawnIsMoveing = false;

		// globalTileIndex was lowered step by step on the way back, so it is restored here.
		globalTileIndex = initialGlobalTileIndexVal;
	}

	/// <summary>
	/// Called by iTween after each backward step. It lowers both indices by one without wrapping
	/// and moves the pawn to the previous tile's list before continuing the walk.
	/// </summary>
	public void OnPrevReach()
	{
		currentTileIndex--;
		globalTileIndex--;
		CurrentTile.RemovePawnFromList(this);

		CurrentTile = CurrentTile.PrevTile.GetComponent<CTile>();
		CurrentTile.AddPawnToList(this);

		// The next tween starts here; the status and depth lines that follow run straight after,
		// while the tween is still in progress.
		KillPawn(currentTileIndex);
		m_PawnStatus = PawnStatus.Moving;

		Vector3 t_position = transform.position;
		t_position.z = zvalue;
		transform.position = t_position;
	}

	/// <summary>
	/// Applies a whole roll at once: each pass of the loop calls OnReachSync directly, so tiles and
	/// indices change with no tween and no callbacks.
	/// </summary>
	public void MovePawnSync(int a_diceNumber)
	{

		CGameFSM .Instance.CurrentSelectedPawnID = m_ID ;
		CGameFSM .Instance.InGameFSM.CurrentPlayer.m_bAnyPawnIsMoveing = true;


		m_CurrentDiceNumber = a_diceNumber;
		Debug.Log("a_diceNumber " + a_diceNumber);
		// The loop runs a_diceNumber times, whatever happens to m_CurrentDiceNumber inside
		// OnReachSync.
		for(int i = 0; i < a_diceNumber; i ++)
		{
			Debug.Log("MovePawnSync : currentTileIndex " + currentTileIndex);
			// Normal Move
			if (currentTileIndex == 50)
			{
				// At index 50 the next step goes to TurnTile and leaves the shared track, as in
				// MovePawn.
				position = CurrentTile.TurnTile.transform.position;
				position.z =  zvalue;
				OnReachSync();
			}
			else
			{
				position = CurrentTile.NextTile.transform.position;
				position.z =  zvalue;
				OnReachSync();
			}
		}
	}	

	/// <summary>
	/// Index and tile bookkeeping for one step with no animation and no capture or turn logic; the
	/// tile type then sets the status and plays sounds.
	/// </summary>
	public void OnReachSync()
	{
		if(CurrentTile.m_TileType == CTile.TileType.HomeTile)
		{
			currentTileIndex++;

			CurrentTile.RemovePawnFromList(this);			


			CurrentTile = CurrentTile.NextTile.GetComponent<CTile>();
			CurrentTile.AddPawnToList(this);

		}
		else
		{
			currentTileIndex++;
			// m_CurrentDiceNumber drops on every step but the one out of the cage here.
			m_CurrentDiceNumber--;


			CurrentTile.RemovePawnFromList(this);

			// Index 51 is the turn tile: globalTileIndex jumps to 100 and CurrentTile follows
			// TurnTile instead of NextTile.
			if(currentTileIndex == 51)
			{
				CurrentTile = CurrentTile.TurnTile.GetComponent<CTile>();
				globalTileIndex = 100;
			}
			else
			{
				if(currentTileIndex == 52 )
				{
					// At 52 globalTileIndex stays 100, and from 53 on it counts up: 101, 102 and
					// so on.
					globalTileIndex = 100; 
				}
				else if(currentTileIndex > 52)
				{
					globalTileIndex++;
				}
				else
				{
					globalTileIndex++;
					// Wraps the shared track, so 51 plus one becomes 0 rather than 52.
					if(globalTileIndex == 52)
					{
						globalTileIndex = 0;
					}
				}

				if(currentTileIndex == 56)
				{
					Debug.Log("Resetting Dice Probability here 5");
					// Six weights, one for each face; the sixth comes from the player's difficulty
					// settings.
					CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability =  new int[6]{16, 16, 16, 16, 16, CGameFSM.Instance.InGameFSM.CurrentPlayer.m_difficulty.defaultProbabilityofSix};  
					CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfdice [0].resetDicePercent();
				}
				// With no NextTile the pawn stays on its current tile, though currentTileIndex has
				// still gone up.
				if(CurrentTile.NextTile != null)
				{
					CurrentTile = CurrentTile.NextTile.GetComponent<CTile>();
				}
			}
			CurrentTile.AddPawnToList(this);
		}

				switch(CurrentTile.m_TileType)
				{
				case CTile.TileType.NormalTile:

					m_PawnTileStatus = PawnTileStatus.OnNormalTile;

					break;

				case CTile.TileType.SafeTile:
					// The safe-tile sound plays only when the move ends here; a pawn passing
					// through gets the plain step sound.
					if(m_CurrentDiceNumber == 0)
					{
						CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.Safe_Tile_Reach_SFX, 1.0f, 1.0f);
					}
					else
					{
						CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.Pawn_Move_SFX, 1.0f, 1.0f);
					}

					m_PawnTileStatus = PawnTileStatus.OnSafeTile;

					break;

				case CTile.TileType.HomeTile:

					m_PawnTileStatus = PawnTileStatus.Home;
					
					break;

				case CTile.TileType.FinalTile:
					// A pawn is marked Reached only when its last step lands on the final tile.
					if(m_CurrentDiceNumber == 0)
					{
						CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.Final_Reach, 1.0f, 1.0f);
						CGameFSM.Instance.InGameFSM.m_gameplayState.m_IsAnyPawnReachFinalTile = true;
						m_PawnTileStatus = PawnTileStatus.Reached;
					}
					break;

				}

				Vector3 t_position = transform.position;
				t_position.z = -15.0f;
				transform.position = t_position;
	}

	/// <summary>
	/// Starts the move tween and the scale pulse together; the move tween's callback, named by the
	/// callback argument, drives the next step.
	/// </summary>
	private void DoPositionAnimation(float time, Vector3 a_position, string callback)
	{
		iTween.MoveTo(this.gameObject, iTween.Hash("position", a_position, "time", time, "easeType", iTween.EaseType.easeInOutCubic, "oncomplete", callback, "oncompletetarget", this.gameObject));

		ScaleOutAnimation ();
	}

	public void ScaleOutAnimation()
	{
		Vector3 scale;
		scale = new Vector3 (0.9f, 0.9f, 0.9f);
		// First leg of the pulse, to 0.9; ScaleOutCompleted then brings the scale back to 0.7.
		iTween.ScaleTo(this.gameObject, iTween.Hash("scale", scale, "time", movetime/2, "easeType", iTween.EaseType.easeInOutCubic, "oncomplete", "ScaleOutCompleted", "oncompletetarget", this.gameObject));
	}

	public void ScaleOutCompleted()
	{
		Vector3 scale;
		scale = new Vector3 (0.7f, 0.7f, 0.7f);
		iTween.ScaleTo(this.gameObject, iTween.Hash("scale", scale, "time", movetime/2, "easeType", iTween.EaseType.easeInOutCubic, "oncomplete", "ScaleInCompleted", "oncompletetarget", this.gameObject));
	}
	/// <summary>
	/// CurrentTile is read when the pulse ends, after OnReach has moved the pawn onto the new tile.
	/// </summary>
	void ScaleInCompleted()
	{
		if(CurrentTile != null)
		{
			CurrentTile.setPawnScaleAndPosition();
		}
	}

	/// <summary>
	/// Starts one step of a local move; OnReach calls back here until m_CurrentDiceNumber runs out.
	/// </summary>
	public void MovePawn(int a_diceNumber)
	{
		if(CGameFSM .Instance.InGameFSM.m_PawnMoveState != null)
		{
			// Removes the path preview shown for this move.
			CGameFSM .Instance.InGameFSM.m_PawnMoveState.DeletePathArrow();
		}
		CGameFSM .Instance.anyPawnMoved = true;
		CGameFSM .Instance.CurrentSelectedPawnID = m_ID ;
		CGameFSM .Instance.InGameFSM.CurrentPlayer.m_bAnyPawnIsMoveing = true;


		m_CurrentDiceNumber = a_diceNumber;
		// Moves only in the MovePawn or SkipCurrentRollDice state; otherwise it logs and leaves
		// m_bAnyPawnIsMoveing set.
		if(CGameFSM .Instance.InGameFSM.m_currentInGameState.m_stateEvent != CInGameState.StateEvents.MovePawn && CGameFSM .Instance.InGameFSM.m_currentInGameState.m_stateEvent != CInGameState.StateEvents.SkipCurrentRollDice)
		{
			Debug.Log("CAN BE ERROR $$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$ " + CGameFSM .Instance.InGameFSM.m_currentInGameState.m_stateEvent   );
			return;
		}

		// Sync With Other Players
		if(sync)
		{
			// A sync-flagged move steps one tile without the cage rule and without the step sound.
			Debug.Log("Sync MOvePawn");
			// Normal Move
			if (currentTileIndex == 50)
			{
				position = CurrentTile.TurnTile.transform.position;
				position.z =  zvalue;
				Debug.Log(position);

				DoPositionAnimation(movetime, position, "OnReach");
			}
			else
			{
				Debug.Log(position);

				position = CurrentTile.NextTile.transform.position;
				position.z =  zvalue;

				DoPositionAnimation(movetime, position, "OnReach");
			}

			return ;
		}

		if(currentTileIndex == -1)
		{
			// A caged pawn leaves only on a roll equal to m_NumberToMoveFromCage; on any other
			// roll no tween starts and the steps are set to 0.
			if(a_diceNumber == CGameFSM .Instance.InGameFSM.m_NumberToMoveFromCage)
			{			
				position = CurrentTile.NextTile.transform.position;
				position.z =  zvalue;
				DoPositionAnimation(movetime, position, "OnReach");
			}
			else
			{
				// Nothing here calls OnReach, so the turn hand-off done there does not happen on
				// this path.
				m_CurrentDiceNumber = 0;
			}
		}
		else
		{
			// Normal Move
			if (currentTileIndex == 50)
			{
				// Index 50 is the last tile before the turn tile, so the step goes to TurnTile.
				position = CurrentTile.TurnTile.transform.position;
				position.z =  zvalue;
				DoPositionAnimation(movetime, position, "OnReach");
			}
			else
			{
				position = CurrentTile.NextTile.transform.position;
				position.z =  zvalue;
				CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.Pawn_Move_SFX, 1.0f, 1.0f);
				DoPositionAnimation(movetime, position, "OnReach");
			}
		}
	}	


	/// <summary>
	/// Completion callback for each step. It updates the index, globalTileIndex and tile lists,
	/// sets the tile status, and then either starts the next step or finishes the move with the
	/// capture check and turn hand-off.
	/// </summary>
	public void OnReach()
	{
		// The pawn is leaving the cage; globalTileIndex is left as it was.
		if(CurrentTile.m_TileType == CTile.TileType.HomeTile)
		{
			currentTileIndex++;
			if(!sync)
			{
				// Leaving the cage the local path subtracts m_NumberToMoveFromCage rather than 1.
				// A sync move always subtracts 1.
				m_CurrentDiceNumber -= CGameFSM .Instance.InGameFSM.m_NumberToMoveFromCage;
			}
			else
			{
				m_CurrentDiceNumber --;
			}

			CurrentTile.RemovePawnFromList(this);


			CurrentTile = CurrentTile.NextTile.GetComponent<CTile>();
			CurrentTile.AddPawnToList(this);

		}
		else
		{
			// From here on a step costs one from m_CurrentDiceNumber.
			currentTileIndex++;
			m_CurrentDiceNumber--;


			CurrentTile.RemovePawnFromList(this);

			// The turn tile: globalTileIndex becomes 100, as in OnReachSync.
			if(currentTileIndex == 51)
			{
				CurrentTile = CurrentTile.TurnTile.GetComponent<CTile>();
				globalTileIndex = 100;
			}
			else
			{
				if(currentTileIndex == 52 )
				{
					globalTileIndex = 100;
				}
				else if(currentTileIndex > 52)
				{
					globalTileIndex++;
				}
			else
			{
				globalTileIndex++;
				if(globalTileIndex == 52)
				{
					globalTileIndex = 0;
				}
			}

			// Reaching index 56 resets the current player's dice weights, as in OnReachSync.
			if(currentTileIndex == 56)
			{
				Debug.Log("Resetting Dice Probability here 4");
				CGameFSM.Instance.InGameFSM.CurrentPlayer.diceProbability =  new int[6]{16, 16, 16, 16, 16, CGameFSM.Instance.InGameFSM.CurrentPlayer.m_difficulty.defaultProbabilityofSix};  
				CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfdice [0].resetDicePercent();
			}
				// At the end of the path NextTile is null and the pawn stays put.
				if(CurrentTile.NextTile != null)
				{
					CurrentTile = CurrentTile.NextTile.GetComponent<CTile>();
				}
			}
			CurrentTile.AddPawnToList(this);
		}

		switch(CurrentTile.m_TileType)
		{
			case CTile.TileType.NormalTile:

				m_PawnTileStatus = PawnTileStatus.OnNormalTile;

			break;

			case CTile.TileType.SafeTile:
			// The safe-tile sound is used only when the move stops here.
			if(m_CurrentDiceNumber == 0)
			{
				CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.Safe_Tile_Reach_SFX, 1.0f, 1.0f);
			}
			else
			{
				CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.Pawn_Move_SFX, 1.0f, 1.0f);
			}

				m_PawnTileStatus = PawnTileStatus.OnSafeTile;

			break;

			case CTile.TileType.HomeTile:

				m_PawnTileStatus = PawnTileStatus.Home;
					
			break;

			case CTile.TileType.FinalTile:
				// Reaching the final tile counts only if this is the last step.
				if(m_CurrentDiceNumber == 0)
				{
					CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.Final_Reach, 1.0f, 1.0f);
                    CGameFSM.Instance.InGameFSM.m_gameplayState.m_IsAnyPawnReachFinalTile = true;
 					// XP is granted before the status changes; the label starts from CurrentTile's
 					// screen position.
 					AddXpAfterReachFinalTile();
					m_PawnTileStatus = PawnTileStatus.Reached;
					 //Show confetti animation
					 if(CGameFSM .Instance.InGameFSM.CurrentPlayer.m_PawnColor == CPlayer.PawnColor.Red)
						 {
                            // Confetti colour follows CurrentPlayer's pawn colour, not this pawn's
                            // own player.
                            Debug.Log("Create confetti");
							tempConfetti = Instantiate(redConfetti) ;
							tempConfetti.transform.position = new Vector3(0.0f, 0.0f, 15f);
							tempConfetti.GetComponent<ParticleSystem> ().Emit (1);
							tempConfetti.GetComponent<ParticleSystem> ().Play ();
						}
					else if(CGameFSM .Instance.InGameFSM.CurrentPlayer.m_PawnColor == CPlayer.PawnColor.blue)
						{
							tempConfetti = Instantiate(blueConfetti) ;
							tempConfetti.transform.position = new Vector3(0.0f, 0.0f, 15f);
							tempConfetti.GetComponent<ParticleSystem> ().Emit (1);
							tempConfetti.GetComponent<ParticleSystem> ().Play ();
						}
					else if(CGameFSM .Instance.InGameFSM.CurrentPlayer.m_PawnColor == CPlayer.PawnColor.Yellow)
					{
						tempConfetti = Instantiate(yellowConfetti) ;
						tempConfetti.transform.position = new Vector3(0.0f, 0.0f, 15f);
						tempConfetti.GetComponent<ParticleSystem> ().Emit (1);
						tempConfetti.GetComponent<ParticleSystem> ().Play ();
					}
					else if(CGameFSM .Instance.InGameFSM.CurrentPlayer.m_PawnColor == CPlayer.PawnColor.green)
						{
							tempConfetti = Instantiate(greenConfetti) ;
							tempConfetti.transform.position = new Vector3(0.0f, 0.0f, 15f);
							tempConfetti.GetComponent<ParticleSystem> ().Emit (1);
							tempConfetti.GetComponent<ParticleSystem> ().Play ();
						}

						// The lambda reads tempConfetti when the five seconds are up, so it
						// destroys whichever confetti object the field holds at that moment.
						LeanTween.delayedCall(5f, () =>
						{
							if(tempConfetti != null)
							{
								DestroyImmediate(tempConfetti) ;
							}
						});
				}
                break;
		}

		// Set when a capture happens; the capture path then leaves the turn hand-off to the
		// captured pawn's OnHomeReach.
		bool FinallyPlayBounceFx = false;


		// Captures happen only on normal tiles, never on safe, home or final tiles.
		if(m_CurrentDiceNumber <= 0  )
		{
			m_PawnStatus = PawnStatus.Idle;

			if(CurrentTile.m_TileType == CTile.TileType.NormalTile)
			{
				// Scans every other player's pawns for one on this tile.
				foreach(CPlayer t_player  in CGameFSM .Instance.InGameFSM.m_lstOfPlayers)
				{
					if(t_player != CGameFSM .Instance.InGameFSM.CurrentPlayer)
					{
						foreach(CPawn t_pawn in t_player.m_lstOfPawn)
						{
							if(t_pawn != this)
							{
								if(t_pawn.CurrentTile == CurrentTile)
								{
									// Only pawns marked OnNormalTile can be captured.
									if(t_pawn.m_PawnTileStatus == PawnTileStatus.OnNormalTile )
									{
										Debug.Log("Some Other Pawn On The Same Tile");
										// XP and the kill label are granted to the moving pawn,
										// which is this one.
										AddXpAfterKill();
										t_pawn.PlayKillAnimation();

										Debug.Log("Resetting Dice Probability here 3");
										// Resets the captured player's dice weights but calls
										// resetDicePercent on the current player's die.
										t_player.diceProbability =  new int[6]{16, 16, 16, 16, 16, CGameFSM.Instance.InGameFSM.CurrentPlayer.m_difficulty.defaultProbabilityofSix};  
										CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfdice [0].resetDicePercent();
										FinallyPlayBounceFx = true;


										 // A myId of 0 picks the kill sound; every other player id
										 // picks the killed-by-other sound, and both add the trail
										 // sound 0.1 s later.
										 if(CGameFSM .Instance.InGameFSM.CurrentPlayer.myId == 0)
										 {
											CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.Kill_By_Player_SFX, 1.0f, 1.0f);
											LeanTween.delayedCall(0.1f, () =>
											{
												CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.Kill_TRAIL, 1.0f, 1.0f);
											});
										 }

										 else
										 {
											 CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.Killed_By_Other_SFX, 1.0f, 1.0f);
											 LeanTween.delayedCall(0.1f, () =>
											{
												CGameFSM.Instance.m_SoundManager.PlaySound(SoundType.Kill_TRAIL, 1.0f, 1.0f);
											});
										 }
										// Leaves this player's pawn list after one capture; the
										// outer loop still checks the other players, so a single
										// move can capture one pawn from each of them.
										break;
									}
								}


							}
						}
					}

				}
			}

			if(!FinallyPlayBounceFx  )
			{
				// A sync-flagged move ends here without handing the turn on and without the depth
				// reset at the end of OnReach.
				if(sync)
				{
					sync = false;
					m_NewCurrentTileIndex = currentTileIndex;
					return;
				}
				else
				{
					// When a pawn has reached the final tile, the skip timer is hidden and the
					// turn hand-off waits 2 s.
					if(CGameFSM.Instance.InGameFSM.m_gameplayState.m_IsAnyPawnReachFinalTile)
					{
						RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.SKIPTIMER_PAGE);
						LeanTween.delayedCall(2.0f, () =>
						{
							CGameFSM.Instance.InGameFSM.m_gameplayState.setPlayerAfterDiceRoll();
						});
					}
					else if(CGameFSM .Instance.InGameFSM.m_currentInGameState.m_stateEvent != CInGameState.StateEvents.DisconnectedState)
					{
						// In the DisconnectedState state no hand-off happens.
						CGameFSM.Instance.InGameFSM.m_gameplayState.setPlayerAfterDiceRoll();
					}
				}
			}
		}
		else
		{
			// More steps remain, so the next step's tween starts.
			MovePawn(m_CurrentDiceNumber);
			m_PawnStatus = PawnStatus.Moving;	
		}

		// Runs on every path except the sync return above.
		Vector3 t_position = transform.position;
		t_position.z = 15.0f;
		transform.position = t_position;
	}

	/// <summary>
	/// Shows the kill marker at this pawn for 1.5 s and grants kill XP for the current game mode.
	/// </summary>
	private void AddXpAfterKill()
	{
		tempKillObject = Instantiate(killObject) ;
		tempKillObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y,  10.0f);
		LeanTween.delayedCall(1.5f, () =>
		{
			if(tempKillObject != null)
			{
				DestroyImmediate(tempKillObject) ;
			} 
		});
		// Every mode entry that matches the current mode adds its XP and replaces the label, so
		// duplicates stack.
		foreach (CModeXPData t_data in CGameFSM.Instance.DataManager .LevelProgesion.ListOfMode)
		{
			if(CGameFSM .Instance.CurrentGameMode == t_data.GameMode)
			{
				// XP Calculation
				Debug.Log(" kill XP " + GameSettings .CurrentMatchXP);
				// Match XP grows only on the local player's turn; the label shows on any turn.
				if(CGameFSM .Instance.InGameFSM.IsLocalPlayerTurn)
				{
					GameSettings .CurrentMatchXP += t_data.PawnKillXP;
				}

				Debug.Log(" kill XP " + GameSettings .CurrentMatchXP);

				// Any label still on screen is destroyed first, so only one label is shown at a
				// time.
				if(tempXP_text != null)
				{
					DestroyImmediate(tempXP_text);
				}

				tempXP_text = Instantiate(XP_text);
				tempXP_text.transform.SetParent(CGameFSM.Instance.GameCanvas.transform);
				// The label lives on the UI canvas, so the tile's world position is turned into a
				// screen point.
				Vector3 tempPosition = Camera.main.WorldToScreenPoint(CurrentTile.gameObject.transform.position);
				tempXP_text.transform.position = tempPosition;
				tempXP_text.GetComponent<Text>().text = "XP +" + t_data.PawnKillXP;

				moveXPText();
			}
		}		
	}

	/// <summary>
	/// Same flow as AddXpAfterKill, using PawnHomeXP and no marker object.
	/// </summary>
	private void AddXpAfterReachFinalTile()
	{
		foreach (CModeXPData t_data in CGameFSM.Instance.DataManager .LevelProgesion.ListOfMode)
		{
			if(CGameFSM .Instance.CurrentGameMode == t_data.GameMode)
			{
				// XP Calculation
				Debug.Log(" Home XP " + GameSettings .CurrentMatchXP);
				if(CGameFSM .Instance.InGameFSM.IsLocalPlayerTurn)
				{
					GameSettings .CurrentMatchXP += t_data.PawnHomeXP;
				}

				Debug.Log(" Home XP " + GameSettings .CurrentMatchXP);

				if(tempXP_text != null)
				{
					DestroyImmediate(tempXP_text);
				}

				tempXP_text = Instantiate(XP_text);
				tempXP_text.transform.SetParent(CGameFSM.Instance.GameCanvas.transform);

				Vector3 tempPosition = Camera.main.WorldToScreenPoint(CurrentTile.gameObject.transform.position);
				tempXP_text.transform.position = tempPosition;
				tempXP_text.GetComponent<Text>().text = "XP +" + t_data.PawnHomeXP;

				moveXPText();
			}
		}		
	}

	void moveXPText()
    {
		if(tempXP_text != null )
		{
			// The label flies to the screen point of this pawn's player's dice position over 1 s.
			Vector3 tempPosition = Camera.main.WorldToScreenPoint(m_player .m_myside .m_DicePos.transform.position);
			iTween.MoveTo(tempXP_text, iTween.Hash("position", tempPosition, "time", 1f, "easeType", iTween.EaseType.easeInOutCubic, "oncomplete", "CallBackAfterXpTextReach", "oncompletetarget", this.gameObject));
		}
        else
		{
			Debug.Log("Something is wrong");
		}
    }

	void CallBackAfterXpTextReach()
	{
		if(tempXP_text != null )
		{
			// The lambda reads tempXP_text after the delay, so it destroys whichever label the
			// field holds at that time.
			LeanTween.delayedCall(1.0f, () =>
			{
				DestroyImmediate(tempXP_text);
				tempXP_text = null;
			});
		}
	}
	
	/// <summary>
	/// Spins the selection base each frame and turns a click on this pawn into a move while the
	/// current player's die has ended and the state accepts a move.
	/// </summary>
	void Update () 
	{
		if(m_base.gameObject.activeInHierarchy)
		{
			anglesZ += Time.deltaTime * 5.0f;
			m_base.gameObject.transform.rotation = Quaternion.EulerAngles( new Vector3(0.0f, 0.0f, anglesZ));
		}

		if (CGameFSM.Instance != null && CGameFSM.Instance.InGameFSM != null) {
			// Clicks are ignored until the current player's first die reports End.
			if (CGameFSM.Instance.InGameFSM.CurrentPlayer != null
				&& CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfdice != null
				&& CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfdice[0].m_DiceStatus != CDice.DiceStatus.End) {
				return;
			}
			if (CGameFSM.Instance.InGameFSM.GetCurrentState () != null) {
				if (CGameFSM.Instance.InGameFSM.GetCurrentState ().m_stateEvent == CInGameState.StateEvents.MovePawn
					|| CGameFSM.Instance.InGameFSM.GetCurrentState ().m_stateEvent == CInGameState.StateEvents.SkipCurrentRollDice) {
					if (m_PawnStatus == PawnStatus.Select) {	
						// A click counts only if no pawn is moving and youCantMove is false.
						if (Input.GetMouseButtonDown (0) && !CGameFSM.Instance.InGameFSM.CurrentPlayer.m_bAnyPawnIsMoveing && !CGameFSM.Instance.youCantMove) {
							Debug.Log("PawnIndexClicked : Youcant Move " + CGameFSM.Instance.youCantMove);
							RaycastHit hit;
							Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
							// Casts a ray from the screen point up to 100 units; the pawn needs a
							// 3D collider to be hit.
							if (Physics.Raycast (ray, out hit, 100.0f)) {
								GameObject t_gameObject = hit.transform.gameObject;
							
								if (t_gameObject == this.gameObject) {
									// Reseting the button state in the second case
									foreach (CPawn t_pawn in CGameFSM.Instance.InGameFSM.CurrentPlayer.m_lstOfPawn) {
										if (t_gameObject == this.gameObject && t_pawn.gameObject == this.gameObject) {
											// In networked modes the move is sent to the others
											// only on this device's own turn, when
											// currentTurnIndex matches the current player's myId.
											if(CGameFSM .Instance.CurrentGameMode == CGameFSM.EGameMode.MULTI_PLAYER || 
											CGameFSM .Instance.CurrentGameMode ==  CGameFSM.EGameMode.PLAY_WITH_FRIEND || 
											CGameFSM .Instance.CurrentGameMode ==  CGameFSM.EGameMode.TOURNAMENT)
											{
												if(CGameFSM.Instance.InGameFSM.currentTurnIndex == CGameFSM.Instance.InGameFSM.CurrentPlayer.myId)
												{
													CGameFSM .Instance.photonNetworkManager.SendMoveMessage(CGameFSM .Instance.InGameFSM.m_diceNumber ,m_ID);  
												}	
											}									
											// This pawn hides its base, re-lays out its tile and
											// starts the move with the rolled number.
											this.m_base.gameObject.SetActive(false);
											this.CurrentTile.setPawnScaleAndPosition();
											MovePawn(CGameFSM .Instance.InGameFSM.m_diceNumber);
											RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.SKIPCURRENTDICEROLL_PAGE);}
										else {
											// Every other pawn of the current player also loses
											// its highlight, so only the clicked one moves.
											t_pawn.m_base.gameObject.SetActive (false);
											t_pawn.CurrentTile.setPawnScaleAndPosition();
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Flies a kill effect along a four-point bezier path over 2.2 s; the two middle points are
	/// random, the second mirroring the first through the origin in x and y.
	/// </summary>
	public void bezirFunc1(Vector3 startPos, Vector3 endPos, GameObject objToMove)
    {
        Vector3 vec1 = startPos; //Starting Position	
        // The integer overload of Random.Range gives x from -20 to 19.
        Vector3 vec2 = new Vector3(UnityEngine.Random.Range(-20, 20), UnityEngine.Random.Range(-0.5f, 0.5f),zvalue); // Bezir calculations
        Vector3 vec3 = new Vector3(-vec2.x, -vec2.y, zvalue); // Bezir calculations
        Vector3 vec4 = endPos; //New Position
        LTBezierPath ltPath = new LTBezierPath(new Vector3[] { vec1, vec2, vec3, vec4 });
        LeanTween.move(objToMove, ltPath.pts, 2.2f).setOrientToPath(true).setEase(LeanTweenType.easeInQuint).setOnComplete( () =>
         {
			EndOfKillAnimation(objToMove);
		 });
    }
    /// <summary>
    /// Same flight as bezirFunc1 with wider random middle points and the last one at depth -5.
    /// </summary>
    public void bezirFunc2(Vector3 startPos, Vector3 endPos, GameObject objToMove)
    {
        Vector3 vec1 = startPos; //Starting Position	
        Vector3 vec2 = new Vector3(UnityEngine.Random.Range(-30, 30), UnityEngine.Random.Range(-30, 30), zvalue); // Bezir calculations
        Vector3 vec3 = new Vector3(-vec2.x, -vec2.y, -5.0f); // Bezir calculations
        Vector3 vec4 = endPos; //New Position
        LTBezierPath ltPath = new LTBezierPath(new Vector3[] { vec1, vec2, vec3, vec4 });
        LeanTween.move(objToMove, ltPath.pts, 2.2f).setOrientToPath(true).setEase(LeanTweenType.easeInQuint).setOnComplete( () => 
        { 	
			Debug.Log("Your call back");
			EndOfKillAnimation(objToMove);
		});
    }

	/// <summary>
	/// Hides the captured pawn and sends one effect from its position to its HomeTile; the effect's
	/// arrival starts the return chain.
	/// </summary>
	public void PlayKillAnimation()
	{
		this.gameObject.SetActive(false);
		for(int i = 0; i < 1; i++)
		{
				GameObject objJump;
				
				
				objJump = Instantiate( m_effect) as  GameObject ;
				m_lstOfEffect.Add(objJump);
				objJump.transform.position = this.gameObject.transform.position;	
				objJump.GetComponent<ParticleSystem> ().Emit (1);
				// The effect is tracked in m_lstOfEffect until EndOfKillAnimation removes and
				// destroys it.
				objJump.GetComponent<ParticleSystem> ().Play ();

			// Main Path 
			bezirFunc1(this.gameObject.transform.position, new Vector3(this.HomeTile.gameObject.transform.position.x, this.HomeTile.gameObject.transform.position.y, zvalue),  objJump);
		}
		
	}

	/// <summary>
	/// Restores the pawn at home at once and removes the effect 3 s later.
	/// </summary>
	public void EndOfKillAnimation(GameObject objToMove)
	{
		HomeOutAnimation();
		LeanTween.delayedCall(3f, () =>
		{
			m_lstOfEffect.Remove(objToMove);
			DestroyImmediate(objToMove);
		});
	}
	/// <summary>
	/// Snaps the pawn onto HomeTile at scale 3 with zero-time tweens; HomeOutCompleted starts the
	/// bounce.
	/// </summary>
	public void HomeOutAnimation()
	{
		this.gameObject.SetActive(true);

		position = HomeTile.transform.position;
		this.transform.rotation = HomeTile.transform.rotation;
		position.z =  zvalue;
		Vector3 scale;
		scale = new Vector3 (3f, 3f, 3f);
		iTween.MoveTo(this.gameObject, iTween.Hash("position", position, "time", 0.0f, "easeType", iTween.EaseType.easeInOutCubic, "oncomplete", "OnHomePosition", "oncompletetarget", this.gameObject));
		iTween.ScaleTo(this.gameObject, iTween.Hash("scale", scale, "time", 0.0f, "easeType", iTween.EaseType.easeInOutCubic, "oncomplete", "HomeOutCompleted", "oncompletetarget", this.gameObject));
	}
	                                                         
	/// <summary>
	/// Bounce chain: shrink to 0.7 in 0.25 s, rise to 0.9, then settle at 0.7, each leg 0.1 s, and
	/// HomeInCompleted finishes it.
	/// </summary>
	public void HomeOutCompleted()
	{
		Vector3 scale;
		scale = new Vector3 (0.7f, 0.7f, 0.7f);
		iTween.ScaleTo(this.gameObject, iTween.Hash("scale", scale, "time", 0.25f, "easeType", iTween.EaseType.easeInOutCubic, "oncomplete", "HomeBounceUpCompleted", "oncompletetarget", this.gameObject));
	}

	public void HomeBounceUpCompleted()
	{
		Vector3 scale;
		scale = new Vector3 (0.9f, 0.9f, 0.9f);
      	iTween.ScaleTo(this.gameObject, iTween.Hash("scale", scale, "time", 0.1f, "easeType", iTween.EaseType.easeInOutCubic, "oncomplete", "HomeBounceDownCompleted", "oncompletetarget", this.gameObject));
	}

	public void HomeBounceDownCompleted()
	{
		Vector3 scale;
		scale = new Vector3 (0.7f, 0.7f, 0.7f);
		iTween.ScaleTo(this.gameObject, iTween.Hash("scale", scale, "time", 0.1f, "easeType", iTween.EaseType.easeInOutCubic, "oncomplete", "HomeInCompleted", "oncompletetarget", this.gameObject));

	}
	/// <summary>
	/// The kill return ends in the same reset as the stepwise KillPawn path.
	/// </summary>
	void HomeInCompleted()
	{
		OnHomeReach();
	}
	// Only For Playing Animation
	public void SetPawnAtTileIndex(int TileIndexToReach)
	{
		// Places the pawn without changing currentTileIndex or any tile's pawn list; only
		// CurrentTile is set, and only when the index is not -1.
		Debug.Log("TileIndexToReach " + TileIndexToReach + " currentTileIndex " + currentTileIndex);
		// -1 snaps the pawn onto HomeTile and leaves CurrentTile alone.
		if(TileIndexToReach == -1 )
		{
			this.gameObject.SetActive(true);

			position = HomeTile.transform.position;
			this.transform.rotation = HomeTile.transform.rotation;
			position.z =  zvalue;
			iTween.MoveTo(this.gameObject, iTween.Hash("position", position, "time", 0.0f, "easeType", iTween.EaseType.easeInOutCubic));	

		}
		else
		{
			int i = 0;
		
			// The walk goes forward or back from currentTileIndex; an equal index keeps the
			// current tile.
			if(TileIndexToReach >= currentTileIndex)
			{		
				CTile t_Tile = CurrentTile;
				CTile t_NewTile = CurrentTile;

				// Example: from 48 to 52 the walk visits j = 48, 49, 50 and 51, using TurnTile at
				// 50, which is four tiles in all.
				for(int j = currentTileIndex; j < TileIndexToReach; j++)
				{
					t_Tile = t_NewTile;
					// Each pass steps one tile on from the last, into the home stretch after index
					// 50, as MovePawn does.
					t_NewTile = (j == 50 ? t_Tile.TurnTile : t_Tile.NextTile).GetComponent<CTile>();
					i++;
				}
				this.gameObject.SetActive(true);

				position = t_NewTile.transform.position;

				CurrentTile = t_NewTile;
			}
			else
			{
				// Walking back uses PrevTile each pass, so i ends negative.
				CTile t_Tile = CurrentTile;
				CTile t_NewTile = CurrentTile;

				// Each pass steps one tile back from the last.
				for(int j = currentTileIndex ; j > TileIndexToReach; j--)
				{
					t_Tile = t_NewTile;
					t_NewTile = t_Tile.PrevTile.GetComponent<CTile>();
					i--;
				}

				this.gameObject.SetActive(true);

				position = t_NewTile.transform.position;


				CurrentTile = t_NewTile;
			}

			

			// Every placement takes HomeTile's rotation and snaps with a zero-time tween.
			this.transform.rotation = HomeTile.transform.rotation;
			position.z =  zvalue;
			iTween.MoveTo(this.gameObject, iTween.Hash("position", position, "time", 0.0f, "easeType", iTween.EaseType.easeInOutCubic));	
			Debug.Log("Tile MOve " + i);
		}
	}
}
