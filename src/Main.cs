/*
 * Runs a four-seat board race in which each seat owns four pawns. Each pawn walks a 57-node path
 * from base (counter -1) to its last node (56), and generatePath builds those paths in world
 * units. A turn starts with RollDice1Clicked or RollDice2Clicked, waits one second in a coroutine,
 * then enters AfterDiceRollLogic, which lets GenerateAiToken pick a pawn for seats 1 to 3 or
 * highlights the choices for seat 0. PawnIndexClicked then either puts a base pawn on node 0 and
 * ends the turn, or arms a step-by-step walk that Update drives through MovePlayer. EndMove passes
 * the turn to the next seat and SetPlayerReady schedules the next computer roll, with
 * pawnsObjCounter, diceNo, currentTurnIndex and playerTurn as the shared state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the whole game state as one Unity component. The public fields below are scene references
/// that Start, AssignColors and the dice methods read directly, so all of them must be assigned.
/// </summary>
public class Main : MonoBehaviour
{
	public Sprite redSprite;
	public Sprite blueSprite;
	public Sprite yellowSprite;
	public Sprite greenSprite;
	/// <summary>
	/// Sixteen pawns in seat order: indexes 0-3 walk the leftBottom path, 4-7 leftTop, 8-11
	/// rightTop and 12-15 rightBottom. Each pawn is used with a PawnScript, an Animator and a
	/// SpriteRenderer.
	/// </summary>
	public GameObject[] pawnsObj;
	public Text turnText;
	/// <summary>
	/// The Anim objects show a rolling die and the End objects show the settled face. The roll
	/// methods switch one pair off as the other comes on.
	/// </summary>
	public GameObject dice1AnimObj, dice2AnimObj, dice1EndObj, dice2EndObj;
	public Text dice1EndText, dice2EndText;
	/// <summary>
	/// One color per board corner, set in Start and mapped to sprites by AssignColors. Seat 0 is
	/// leftBottom (red), 1 is leftTop (green), 2 is rightTop (yellow) and 3 is rightBottom (blue),
	/// which matches the turn text in Update.
	/// </summary>
	Color leftBottomPlayerColor, leftTopPlayerColor, rightBottomPlayerColor, rightTopPlayerColor;
	/// <summary>
	/// Node index of each pawn on its own seat's path: -1 means in base, 0 is the entry node and 56
	/// the last node. Start sets all 16 to -1.
	/// </summary>
	int[] pawnsObjCounter = new int[16];
	/// <summary>
	/// Per-pawn marks written by ScalePawnsToMove, cleared for all pawns in Start.
	/// </summary>
	bool[] pawnsScaleOn = new bool[16];
	/// <summary>
	/// True while seat 0 is choosing which pawn to move. AfterDiceRollLogic raises it and
	/// PawnIndexClicked lowers it once a pick of the current seat arrives.
	/// </summary>
	bool selectTokenOn;
	/// <summary>
	/// One flag per seat. Start sets seat 0, and EndMove clears the old seat and sets the new one,
	/// so the set flag follows currentTurnIndex.
	/// </summary>
	bool[] playerTurn = new bool[4];
	Color[] playerColor = new Color[] { Color.red, Color.yellow, Color.green, Color.blue };
	/// <summary>
	/// Color codes used by the kill checks: 1 leftBottom, 2 leftTop, 3 rightTop, 4 rightBottom. The
	/// array is indexed by seat, so seat n has code n+1.
	/// </summary>
	int[] playerColorInt = new int[] { 1, 2, 3, 4 };
	int playerIndex;
	/// <summary>
	/// Seat 0 is played by hand; seats 1 to 3 roll through SetPlayerReady and pick through
	/// GenerateAiToken.
	/// </summary>
	bool[] playerAI = new bool[] { false, true, true, true };
	/// <summary>
	/// Distance in world units between two neighbouring path nodes, straight or per axis on a
	/// diagonal step.
	/// </summary>
	float offseter = 0.7f;
	/// <summary>
	/// Cursor that generatePath starts from and moves as it lays nodes. These start values put
	/// leftBottom node 0 at (-0.7, -2.96), and the other three paths are anchored on leftBottom
	/// nodes.
	/// </summary>
	float prevXvel = -0.7f;
	float prevYvel = -3.66f;
	/// <summary>
	/// The eight safe squares: node 0 and node 8 of every seat's path, filled in Start. Kill checks
	/// skip them and the computer seats prefer landing on them.
	/// </summary>
	float[] safePosX, safePosY;
	/// <summary>
	/// Latest roll: 1 to 6 with one die, 2 to 12 with two, and 0 while a die is still rolling.
	/// GenerateAiToken may overwrite it with 1 when it releases a pawn.
	/// </summary>
	int diceNo = 0;
	float _timeCounter = 0;
	int pathCounter = 0;
	int[] playerCounter = new int[4];
	float[] leftBottomNodeX, leftBottomNodeY, rightTopNodeX, rightTopNodeY, leftTopNodeX, leftTopNodeY, rightBottomNodeX, rightBottomNodeY;
	/// <summary>
	/// Seat on turn, 0 to 3. It also fixes the pawn range seat*4 to seat*4+3 used throughout.
	/// </summary>
	int currentTurnIndex = 0;
	/// <summary>
	/// Chooses the GenerateAiToken strategy: 0, 1 or 2, starting at 2.
	/// </summary>
	int aiDifficultyMode = 2;
	/// <summary>
	/// Walk state: MovePlayer adds frame time here and moves the pawn one node each time it passes
	/// 0.3 seconds.
	/// </summary>
	float moveTimer = 0;
	/// <summary>
	/// Pawn being walked and the counter it must stop on; PawnIndexClicked sets both before raising
	/// startMovingPlayer.
	/// </summary>
	int movingPawnIndex = 0;
	int targetNumber = 0;
	bool startMovingPlayer = false;
	/// <summary>
	/// Written by the kill checks: killColor is the matched path's code 1 to 4, killTokenNo the
	/// matched pawn's index plus one.
	/// </summary>
	int killColor, killTokenNo;
	/// <summary>
	/// Start and landing node of the last chosen walk, with z 15, set by PawnIndexClicked and read
	/// by CheckAndScaleObjectsOnSameTileAfterMove.
	/// </summary>
	Vector3 lastTilePos, currentUpdatedTilePos;
	bool animateKillStatus = true;
	// Use this for initialization
	void Start()
	{
		// Seat 0 moves first.
		playerTurn[0] = true;
		leftBottomPlayerColor = Color.red;
		leftTopPlayerColor = Color.green;
		rightTopPlayerColor = Color.yellow;
		rightBottomPlayerColor = Color.blue;

		// AssignColors reads the four corner colors, so they must be set before this call.
		AssignColors();




		// The paths must exist before the safe squares below read nodes 0 and 8 from them.
		generatePath();

		// Entries 0-3 are the entry nodes of leftBottom, rightTop, leftTop and rightBottom, and
		// entries 4-7 are their nodes 8. safePosY keeps the same order so index k forms one point.
		safePosX = new float[]
		{
			leftBottomNodeX[0],rightTopNodeX[0],leftTopNodeX[0],rightBottomNodeX[0],
			leftBottomNodeX[8],rightTopNodeX[8],leftTopNodeX[8],rightBottomNodeX[8]
		};
		safePosY = new float[]
		{
			leftBottomNodeY[0],rightTopNodeY[0],leftTopNodeY[0],rightBottomNodeY[0],
			leftBottomNodeY[8],rightTopNodeY[8],leftTopNodeY[8],rightBottomNodeY[8]
		};




		// All pawns start in base.
		for (int i = 0; i < 16; i++)
		{
			pawnsObjCounter[i] = -1;
		}

		for (int i = 0; i < 16; i++)
		{
			pawnsScaleOn[i] = false;
		}
	}
	/// <summary>
	/// Called by EndMove once currentTurnIndex points at the new seat. For seat 0 it does nothing,
	/// and the game waits for the roll button. For seats 1 to 3 marked in playerAI, it asks
	/// LeanTween to call RollDice1Clicked after 2 seconds, so computer seats roll with one die.
	/// </summary>
	void SetPlayerReady()
	{

		if (playerTurn[0])
		{
		}
		else if (playerTurn[1])
		{
			if (playerAI[currentTurnIndex])
			{
				LeanTween.delayedCall(2.0f, () =>
				{
					RollDice1Clicked();
				});
			}
		}
		else if (playerTurn[2])
		{
			if (playerAI[currentTurnIndex])
			{
				LeanTween.delayedCall(2.0f, () =>
				{
					RollDice1Clicked();
				});
			}
		}
		else if (playerTurn[3])
		{
			if (playerAI[currentTurnIndex])
			{
				LeanTween.delayedCall(2.0f, () =>
				{
					RollDice1Clicked();
				});
			}
		}
	}

	// Update is called once per frame
	void Update()
	{
		// The walk advances at most one node per frame from here, paced by moveTimer.
		if (startMovingPlayer)
		{
			MovePlayer();
		}




		// Text per seat: 0 Red, 1 Green, 2 Yellow, 3 Blue, matching the corner colors set in
		// Start.
		if (currentTurnIndex == 0)
		{
			turnText.text = "Red's Turn";
		}
		if (currentTurnIndex == 2)
		{
			turnText.text = "Yellow's Turn";
		}
		if (currentTurnIndex == 1)
		{
			turnText.text = "Green's Turn";
		}
		if (currentTurnIndex == 3)
		{
			turnText.text = "Blue's Turn";
		}


		_timeCounter += Time.deltaTime;

		if (_timeCounter > 0.5f)
		{
			_timeCounter = 0;
			pathCounter++;
			if (pathCounter > 56)
			{
				pathCounter = 0;
			}




		}


		// A left click casts a ray from the main camera up to 100 units against 3D physics
		// colliders. The hit object goes to the in-game handler of CGameFSM, so a pawn needs a 3D
		// collider to be clicked.
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit rch;
			Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(r, out rch, 100))
			{
				GameObject obj = rch.transform.gameObject;
				CGameFSM.Instance.InGameFSM.OnPawnClick(rch.transform.gameObject);
			}
		}
	}

	/// <summary>
	/// Pulses obj once: after delay it scales to scaleUp over half of highlightTime, then back to
	/// originalScale over the other half. With highlightTime 1 that is 0.5 seconds up and 0.5
	/// seconds down.
	/// </summary>
	public void PawnScale(GameObject obj, Vector3 originalScale, Vector3 scaleUp, float highlightTime, float delay)
	{
		LeanTween.scale(obj, scaleUp, 0.5f * highlightTime).setDelay(delay).setOnComplete(() =>
		{
			LeanTween.scale(obj, originalScale, 0.5f * highlightTime);
		});
	}


	/// <summary>
	/// Snaps obj to fromPos in local space, then tweens it toward toPos over moveTime after delay.
	/// When _setEnd is true, pawn _index gains diceNo only after the tween completes, and EndMove
	/// then passes the turn, so diceNo must hold the roll until then.
	/// </summary>
	public void MovePawnAnimation(GameObject obj, Vector3 fromPos, Vector3 toPos, float moveTime, float delay, bool _setEnd, int _index)
	{
		obj.transform.localPosition = fromPos;
		LeanTween.move(obj, toPos, moveTime).setDelay(delay).setOnComplete(() =>
		{
			if (_setEnd)
			{
				pawnsObjCounter[_index] += diceNo;
				EndMove();
			}
		});
	}


	/// <summary>
	/// Called by Update every frame while startMovingPlayer holds, and each seat block reads nodes
	/// from that seat's own path. Example: counter 10 with diceNo 4 gives targetNumber 14. Four
	/// steps, each after a bit over 0.3 seconds, place the pawn on nodes 11 to 14, and the step
	/// that reaches 14 clears startMovingPlayer and calls EndMove.
	/// </summary>
	void MovePlayer()
	{
		if (playerTurn[0] && pawnsObjCounter[movingPawnIndex] <= targetNumber)
		{
			// PawnIndexClicked resets moveTimer, so the first step waits a full interval.
			moveTimer += Time.deltaTime;
			if (moveTimer > 0.3f)
			{
				moveTimer = 0;
				// The counter rises before the pawn is placed, so the node shown always matches
				// the new counter.
				pawnsObjCounter[movingPawnIndex]++;
				pawnsObj[movingPawnIndex].transform.localPosition = new Vector3(leftBottomNodeX[pawnsObjCounter[movingPawnIndex]], leftBottomNodeY[pawnsObjCounter[movingPawnIndex]], 15f);

				if (pawnsObjCounter[movingPawnIndex] == targetNumber)
				{
					// Clearing the flag before EndMove keeps later frames from stepping this pawn
					// again.
					startMovingPlayer = false;
					EndMove();
				}

			}


		}
		// Seat 1 walks the leftTop path; the blocks below do the same for seat 2 on rightTop and
		// seat 3 on rightBottom.
		if (playerTurn[1] && pawnsObjCounter[movingPawnIndex] <= targetNumber)
		{
			moveTimer += Time.deltaTime;
			if (moveTimer > 0.3f)
			{
				moveTimer = 0;
				pawnsObjCounter[movingPawnIndex]++;
				pawnsObj[movingPawnIndex].transform.localPosition = new Vector3(leftTopNodeX[pawnsObjCounter[movingPawnIndex]], leftTopNodeY[pawnsObjCounter[movingPawnIndex]], 15f);

				if (pawnsObjCounter[movingPawnIndex] == targetNumber)
				{
					startMovingPlayer = false;
					EndMove();
				}

			}


		}
		if (playerTurn[2] && pawnsObjCounter[movingPawnIndex] <= targetNumber)
		{
			moveTimer += Time.deltaTime;
			if (moveTimer > 0.3f)
			{
				moveTimer = 0;
				pawnsObjCounter[movingPawnIndex]++;
				pawnsObj[movingPawnIndex].transform.localPosition = new Vector3(rightTopNodeX[pawnsObjCounter[movingPawnIndex]], rightTopNodeY[pawnsObjCounter[movingPawnIndex]], 15f);

				if (pawnsObjCounter[movingPawnIndex] == targetNumber)
				{
					startMovingPlayer = false;
					EndMove();
				}

			}


		}
		if (playerTurn[3] && pawnsObjCounter[movingPawnIndex] <= targetNumber)
		{
			moveTimer += Time.deltaTime;
			if (moveTimer > 0.3f)
			{
				moveTimer = 0;
				pawnsObjCounter[movingPawnIndex]++;
				pawnsObj[movingPawnIndex].transform.localPosition = new Vector3(rightBottomNodeX[pawnsObjCounter[movingPawnIndex]], rightBottomNodeY[pawnsObjCounter[movingPawnIndex]], 15f);

				if (pawnsObjCounter[movingPawnIndex] == targetNumber)
				{
					startMovingPlayer = false;
					EndMove();
				}

			}


		}
	}

	/// <summary>
	/// diceNo is zeroed at once, so no earlier roll is read while the die animates. After 1 second
	/// the coroutine shows the face and hands over to AfterDiceRollLogic.
	/// </summary>
	public void RollDice1Clicked()
	{
		diceNo = 0;
		dice1AnimObj.SetActive(true);
		dice1EndObj.SetActive(false);
		StartCoroutine(DelayedCall(1.0f, () =>
		{
			dice1AnimObj.SetActive(false);
			dice1EndObj.SetActive(true);
			// Random.Range with int arguments excludes the upper bound, so the face is 1 to 6.
			diceNo = Random.Range(1, 7);
			dice1EndText.text = diceNo.ToString();
			AfterDiceRollLogic();
		}));
		// The coroutine only waits, so starting the dice animation after it still shows the roll
		// before the result.
		dice1AnimObj.GetComponent<Animator>().Play("dice");
	}


	/// <summary>
	/// Coroutine helper: waits delay seconds of scaled game time, then runs callBack once.
	/// </summary>
	IEnumerator DelayedCall(float delay, System.Action callBack)
	{
		yield return new WaitForSeconds(delay);
		callBack();
	}

	/// <summary>
	/// Rolls two dice after the same 1 second delay. Each face goes to its own text while diceNo
	/// holds the sum; for example 4 and 6 give 10.
	/// </summary>
	public void RollDice2Clicked()
	{
		diceNo = 0;



		dice1AnimObj.SetActive(true);
		dice2AnimObj.SetActive(true);

		dice1EndObj.SetActive(false);
		dice2EndObj.SetActive(false);

		dice1AnimObj.GetComponent<Animator>().Play("dice");
		dice2AnimObj.GetComponent<Animator>().Play("dice");

		StartCoroutine(DelayedCall(1.0f, () =>
		{
			dice1AnimObj.SetActive(false);
			dice2AnimObj.SetActive(false);

			dice1EndObj.SetActive(true);
			dice2EndObj.SetActive(true);


			int diceNo1 = Random.Range(1, 7);

			dice1EndText.text = diceNo1.ToString();

			diceNo = diceNo1;


			// The second die reuses diceNo1 after the first value has been stored in diceNo.
			diceNo1 = Random.Range(1, 7);


			diceNo += diceNo1;

			dice2EndText.text = diceNo1.ToString();
			AfterDiceRollLogic();
		}));


	}



	/// <summary>
	/// Handles a pick of pawn _index for the current player. Picks outside that player's four
	/// indexes are ignored. A free pawn starts its step-by-step walk of diceNo squares. A pawn in
	/// base is put on entry node 0 and the turn ends at once, with no extra move. On seat 0, the
	/// human's, a walk past node 56 or a pawn leaving base on less than 6 is refused and the pick
	/// stays open.
	/// </summary>
	public void PawnIndexClicked(int _index)
	{

		//disable all animation
		if (selectTokenOn)
		{
			// A pick inside the current seat's four indexes, for example 4 to 7 for seat 1, stops
			// the highlight Animators enabled by AfterDiceRollLogic and closes the selection.
			// Picks of other pawns leave both as they are.
			if (_index <= GetCurrentPawn4Index() && _index >= GetCurrentPawn1Index())
			{
				for (int i = GetCurrentPawn1Index(); i <= GetCurrentPawn4Index(); i++)
				{
					pawnsObj[i].GetComponent<Animator>().enabled = false;
				}

				selectTokenOn = false;
			}
		}


		bool checkCanMoveThisToken = false;


		if (currentTurnIndex == 0 && _index < 4)
		{
			if (pawnsObj[_index].GetComponent<PawnScript>().iAmFree == true)
			{
				// Example: counter 52 with diceNo 5 targets node 57, past the last node, so the
				// pick is ignored and the turn waits for another pick.
				if (pawnsObjCounter[_index] + diceNo > 56)
				{
					return;
				}
				// Start and landing nodes are kept for CheckAndScaleObjectsOnSameTileAfterMove;
				// the landing index is the counter plus diceNo.
				lastTilePos = new Vector3(leftBottomNodeX[pawnsObjCounter[_index]], leftBottomNodeY[pawnsObjCounter[_index]], 15f);
				currentUpdatedTilePos = new Vector3(leftBottomNodeX[pawnsObjCounter[_index] + diceNo], leftBottomNodeY[pawnsObjCounter[_index] + diceNo], 15f);

				moveTimer = 0;

				movingPawnIndex = _index;
				// Nothing moves here yet: Update sees startMovingPlayer on the next frame, and
				// MovePlayer walks the pawn to targetNumber.
				targetNumber = pawnsObjCounter[_index] + diceNo;
				startMovingPlayer = true;
				Debug.Log("Got Six");
			}
			else
			{
				// Seat 0 needs at least 6 to leave base; with two dice any total from 6 up also
				// passes.
				if (diceNo < 6)
				{
					return;
				}
				// The pawn appears on node 0 without walking, and EndMove ends the turn at once.
				pawnsObj[_index].GetComponent<PawnScript>().iAmFree = true;
				pawnsObj[_index].transform.localPosition = new Vector3(leftBottomNodeX[0], leftBottomNodeY[0], 15f);
				pawnsObjCounter[_index] = 0;
				EndMove();
				Debug.Log("Yeah Got Six");
				Debug.Log("oops LB");
			}
		}
		else if (currentTurnIndex == 1 && _index < 8 && _index > 3)
		{
			// Picks for seats 1 to 3 come from GenerateAiToken. Its choices already limit base
			// pawns to rolls of 6 or more and walks to landings at or below 56.
			if (pawnsObj[_index].GetComponent<PawnScript>().iAmFree == true)
			{
				lastTilePos = new Vector3(leftTopNodeX[pawnsObjCounter[_index]], leftTopNodeY[pawnsObjCounter[_index]], 15f);
				currentUpdatedTilePos = new Vector3(leftTopNodeX[pawnsObjCounter[_index] + diceNo], leftTopNodeY[pawnsObjCounter[_index] + diceNo], 15f);

				moveTimer = 0;

				movingPawnIndex = _index;
				targetNumber = pawnsObjCounter[_index] + diceNo;
				startMovingPlayer = true;
				Debug.Log("Got Six Left Top");
			}
			else
			{
				pawnsObj[_index].GetComponent<PawnScript>().iAmFree = true;
				pawnsObj[_index].transform.localPosition = new Vector3(leftTopNodeX[0], leftTopNodeY[0], 15f);
				pawnsObjCounter[_index] = 0;
				EndMove();
				Debug.Log("Yeah Got Six Left Top");
				Debug.Log("oops LT");
			}
		}
		else if (currentTurnIndex == 2 && _index < 12 && _index > 7)
		{
			if (pawnsObj[_index].GetComponent<PawnScript>().iAmFree == true)
			{
				lastTilePos = new Vector3(rightTopNodeX[pawnsObjCounter[_index]], rightTopNodeY[pawnsObjCounter[_index]], 15f);
				currentUpdatedTilePos = new Vector3(rightTopNodeX[pawnsObjCounter[_index] + diceNo], rightTopNodeY[pawnsObjCounter[_index] + diceNo], 15f);

				moveTimer = 0;

				movingPawnIndex = _index;
				targetNumber = pawnsObjCounter[_index] + diceNo;
				startMovingPlayer = true;
				Debug.Log("Got Six Right Top");
			}
			else
			{
				pawnsObj[_index].GetComponent<PawnScript>().iAmFree = true;
				pawnsObj[_index].transform.localPosition = new Vector3(rightTopNodeX[0], rightTopNodeY[0], 15f);
				pawnsObjCounter[_index] = 0;
				EndMove();
				Debug.Log("Yeah Got Six Right Top");
				Debug.Log("oops RT");
			}
		}
		else if (currentTurnIndex == 3 && _index < 16 && _index > 11)
		{
			if (pawnsObj[_index].GetComponent<PawnScript>().iAmFree == true)
			{
				lastTilePos = new Vector3(rightBottomNodeX[pawnsObjCounter[_index]], rightBottomNodeY[pawnsObjCounter[_index]], 15f);
				currentUpdatedTilePos = new Vector3(rightBottomNodeX[pawnsObjCounter[_index] + diceNo], rightBottomNodeY[pawnsObjCounter[_index] + diceNo], 15f);

				moveTimer = 0;

				movingPawnIndex = _index;
				targetNumber = pawnsObjCounter[_index] + diceNo;
				startMovingPlayer = true;
				Debug.Log("Got Six Right Bottom");
			}
			else
			{
				pawnsObj[_index].GetComponent<PawnScript>().iAmFree = true;
				pawnsObj[_index].transform.localPosition = new Vector3(rightBottomNodeX[0], rightBottomNodeY[0], 15f);
				pawnsObjCounter[_index] = 0;
				EndMove();
				Debug.Log("Yeah Got Six Right Bottom");
				Debug.Log("oops RB");
			}

		}


	}


	/// <summary>
	/// True when a pawn of the current seat can use diceNo: one still in base (iAmFree false) on a
	/// roll of 6 or more, or a free one whose counter plus diceNo stays at or below 56. Otherwise
	/// the method calls EndMove itself before returning false, so callers only need to return.
	/// Example: pawns on node 54 and in base with diceNo 3 give false, since 57 is too far and base
	/// needs 6.
	/// </summary>
	bool CheckCanPlayThisTurn()
	{
		bool status = false;

		if (playerTurn[currentTurnIndex])
		{
			for (int i = GetCurrentPawn1Index(); i <= GetCurrentPawn4Index(); i++)
			{
				if (pawnsObj[i].GetComponent<PawnScript>().iAmFree == false && diceNo >= 6)
				{
					status = true;
					break;
				}
				if (pawnsObj[i].GetComponent<PawnScript>().iAmFree == true &&
									pawnsObjCounter[i] + diceNo <= 56)
				{
					status = true;
					break;
				}
			}
		}

		if (status == false)
		{
			EndMove();
		}
		return status;

	}

	bool CheckForAutoMove()
	{
		bool status = false;

		return status;
	}

	/// <summary>
	/// Marks in pawnsScaleOn the free, unfinished (iReached false) pawns of the current seat. Marks
	/// set earlier are not cleared here, and the index ranges match GetCurrentPawn1Index to
	/// GetCurrentPawn4Index.
	/// </summary>
	void ScalePawnsToMove()
	{
		int fromIndex = 0;
		int toIndex = 0;

		if (currentTurnIndex == 0)
		{
			fromIndex = 0;
			toIndex = 3;// 3 is inculsuive
		}
		if (currentTurnIndex == 1)
		{
			fromIndex = 4;
			toIndex = 7; // 7 is inculsuive
		}
		if (currentTurnIndex == 2)
		{
			fromIndex = 8;
			toIndex = 11;// 11 is inculsuive
		}
		if (currentTurnIndex == 3)
		{
			fromIndex = 12;
			toIndex = 15;// 15 is inculsuive
		}
		for (int i = fromIndex; i <= toIndex; i++)
		{
			if (pawnsObj[i].GetComponent<PawnScript>().iAmFree == true
				&& pawnsObj[i].GetComponent<PawnScript>().iReached == false)
			{

				pawnsScaleOn[i] = true;
			}

		}
	}
	/// <summary>
	/// True only while seat 0, the hand-played seat, is on turn.
	/// </summary>
	bool IsPlayerTurn()
	{
		return playerTurn[0];
	}

	/// <summary>
	/// Runs once per roll, after the result is in diceNo. Computer seats get a pick from
	/// GenerateAiToken at once. Seat 0 gets a move made for it when only one choice exists;
	/// otherwise its usable pawns are highlighted and it waits for a click.
	/// </summary>
	void AfterDiceRollLogic()
	{
		if (IsPlayerTurn() == false)
		{
			Debug.Log("AI AfterDiceRollLogic");
			// A false result has already passed the turn inside CheckCanPlayThisTurn.
			if (CheckCanPlayThisTurn() == false)
			{
				return;
			}
			// GenerateAiToken returns a pawn index plus one, hence the -1 below. For example, seat
			// 2 choosing its second pawn gets 10 and clicks index 9.
			int selectedTokenNo = GenerateAiToken();

			Debug.Log("selectedTokenNo " + selectedTokenNo);
			int selectedTokenIndex = 0;

			PawnIndexClicked(selectedTokenNo - 1);



		}
		else if (IsPlayerTurn() == true)
		{
			Debug.Log("Player AfterDiceRollLogic");
			if (CheckCanPlayThisTurn() == false)
			{
				Debug.Log("Player Cant Play");
				return;
			}

			selectTokenOn = false;

			//if no token can be modified select
			//this dice is not suficient therefore endTurn

			int pawn1Index = GetCurrentPawn1Index();
			int pawn2Index = GetCurrentPawn2Index();
			int pawn3Index = GetCurrentPawn3Index();
			int pawn4Index = GetCurrentPawn4Index();



			// All four pawns in base and a roll below 6: nothing can move, so the turn passes.
			if (pawnsObjCounter[pawn1Index] < 0 &&
				pawnsObjCounter[pawn2Index] < 0 &&
				pawnsObjCounter[pawn3Index] < 0 &&
				pawnsObjCounter[pawn4Index] < 0 && diceNo < 6)
			{
				EndMove();
				return;
			}

			//if token can be modified select


			if (pawnsObjCounter[pawn1Index] < 56 &&
			   pawnsObjCounter[pawn2Index] < 56 &&
			   pawnsObjCounter[pawn3Index] < 56 &&
			   pawnsObjCounter[pawn4Index] < 56)
			{
				// Selection opens only when none of the four pawns has reached node 56.
				selectTokenOn = true;
			}


			// arePawnsEqual ends true when the move can be made without asking the player.
			bool arePawnsEqual = false;
			int pawnEqualIndex = 0;

			int pawnEqualCounter = 0;


			// For each pawn on the board (counter 0 to 55), the loop below compares it with the
			// other on-board pawns: the first mismatch sets false and breaks, and a match sets
			// true. The value left after the last on-board pawn decides, so the flag ends true
			// only when at least two pawns are out and all share one node. Example: counters 10,
			// 10, -1, -1 give true; 10, 10, 20, -1 give false.
			bool isPawnEqual = false;
			//if all pawnsHaveSamePosition
			for (int i = pawn1Index; i <= pawn4Index; i++)
			{
				if (pawnsObjCounter[i] < 0 || pawnsObjCounter[i] >= 56)
				{
					continue;
				}
				for (int j = pawn1Index; j <= pawn4Index; j++)
				{
					if (pawnsObjCounter[j] < 0 || pawnsObjCounter[j] >= 56)
					{
						continue;
					}
					if (i == j)
					{
						continue;
					}
					if (pawnsObjCounter[i] != pawnsObjCounter[j])
					{

						isPawnEqual = false;
						break;
					}


					pawnEqualIndex = i + 1;
					isPawnEqual = true;

				}


			}


			if (isPawnEqual == true)
			{
				arePawnsEqual = true;
			}
			// Counts pawns out of base whose landing stays at or below 56; exactly one such pawn
			// also allows the automatic move.
			int pawnsMoveableCounter = 0;

			for (int i = pawn1Index; i <= pawn4Index; i++)
			{
				if (pawnsObjCounter[i] >= 0 && pawnsObjCounter[i] + diceNo <= 56)
				{
					pawnsMoveableCounter++;
				}
			}
			if (pawnsMoveableCounter == 1)
			{
				arePawnsEqual = true;
			}


			// A roll of 6 or more with any pawn still in base leaves the choice to the player,
			// since releasing a pawn is then possible.
			if (diceNo >= 6)
			{
				if (pawnsObjCounter[pawn1Index] < 0
				   || pawnsObjCounter[pawn2Index] < 0
				   || pawnsObjCounter[pawn3Index] < 0
				   || pawnsObjCounter[pawn4Index] < 0)
				{
					arePawnsEqual = false;
				}

			}
			{
				// Automatic move: finds the pawns out of base, below 56, whose landing fits, and
				// clicks the last one found. With one candidate, selectTokenOn is cleared before
				// the click, so PawnIndexClicked skips its highlight reset. With more, it is
				// cleared after, so PawnIndexClicked first disables the four Animators. Both ways
				// end with the selection closed.
				if (arePawnsEqual)
				{
					int currAlivePawnCounter = 0;

					int currAlivePawnIndex = 0;
					for (int i = pawn1Index; i <= pawn4Index; i++)
					{
						if (pawnsObjCounter[i] > -1 &&
							pawnsObjCounter[i] < 56 &&
							pawnsObjCounter[i] + diceNo <= 56)
						{
							currAlivePawnCounter++;
							currAlivePawnIndex = i;
						}
					}
					if (currAlivePawnCounter == 1)
					{
						selectTokenOn = false;
						PawnIndexClicked(currAlivePawnIndex);
					}
					else if (currAlivePawnCounter >= 1)
					{
						PawnIndexClicked(currAlivePawnIndex);
						selectTokenOn = false;
					}
				}
			}

			// Highlights pickable pawns by enabling their Animators. Base pawns light only on an
			// exact 6, and pawns on the board only when counter plus diceNo stays below 56.
			if (selectTokenOn)
			{
				for (int i = GetCurrentPawn1Index(); i <= GetCurrentPawn4Index(); i++)
				{
					if (pawnsObjCounter[i] < 0 && diceNo == 6)
					{
						pawnsObj[i].GetComponent<Animator>().enabled = true;
					}
					if (pawnsObjCounter[i] >= 0 && pawnsObjCounter[i] + diceNo < 56)
					{
						pawnsObj[i].GetComponent<Animator>().enabled = true;
					}

				}
			}
		}

	}

	/// <summary>
	/// The current seat owns pawn indexes seat*4 to seat*4+3; for seat 2 these are 8, 9, 10 and 11.
	/// </summary>
	int GetCurrentPawn1Index()
	{
		return currentTurnIndex * 4;
	}
	int GetCurrentPawn2Index()
	{
		return currentTurnIndex * 4 + 1;
	}
	int GetCurrentPawn3Index()
	{
		return currentTurnIndex * 4 + 2;
	}
	int GetCurrentPawn4Index()
	{
		return currentTurnIndex * 4 + 3;
	}

	/// <summary>
	/// Passes the turn in seat order 0, 1, 2, 3 and back to 0. It keeps playerTurn in step with
	/// currentTurnIndex before SetPlayerReady, which reads both. Every finished move, release or
	/// blocked roll reaches this method, so the seat advances whatever the roll.
	/// </summary>
	void EndMove()
	{
		Debug.Log("End Move");
		playerTurn[currentTurnIndex] = false;

		currentTurnIndex++;

		if (currentTurnIndex > 3)
		{
			currentTurnIndex = 0;
		}
		playerTurn[currentTurnIndex] = true;

		SetPlayerReady();
	}

	/// <summary>
	/// True when node curr of the path coded by color has exactly the same float coordinates as
	/// node i of any of the other three paths. Codes 1, 2 and 3 name the leftBottom, leftTop and
	/// rightTop paths, and any other value is treated as rightBottom.
	/// </summary>
	bool forKillParam(int color, int i, int curr)
	{
		if (color == 1)
		{
			if ((leftBottomNodeX[curr] == leftTopNodeX[i] && leftBottomNodeY[curr] == leftTopNodeY[i]) ||
				(leftBottomNodeX[curr] == rightTopNodeX[i] && leftBottomNodeY[curr] == rightTopNodeY[i]) ||
				(leftBottomNodeX[curr] == rightBottomNodeX[i] && leftBottomNodeY[curr] == rightBottomNodeY[i]))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		if (color == 2)
		{
			if ((leftTopNodeX[curr] == leftBottomNodeX[i] && leftTopNodeY[curr] == leftBottomNodeY[i]) ||
				(leftTopNodeX[curr] == rightTopNodeX[i] && leftTopNodeY[curr] == rightTopNodeY[i]) ||
				(leftTopNodeX[curr] == rightBottomNodeX[i] && leftTopNodeY[curr] == rightBottomNodeY[i]))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		if (color == 3)
		{
			if ((rightTopNodeX[curr] == leftBottomNodeX[i] && rightTopNodeY[curr] == leftBottomNodeY[i]) ||
				(rightTopNodeX[curr] == rightBottomNodeX[i] && rightTopNodeY[curr] == rightBottomNodeY[i]) ||
				(rightTopNodeX[curr] == leftTopNodeX[i] && rightTopNodeY[curr] == leftTopNodeY[i]))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		else
		{
			if ((rightBottomNodeX[curr] == leftBottomNodeX[i] && rightBottomNodeY[curr] == leftBottomNodeY[i]) ||
				(rightBottomNodeX[curr] == rightTopNodeX[i] && rightBottomNodeY[curr] == rightTopNodeY[i]) ||
				(rightBottomNodeX[curr] == leftTopNodeX[i] && rightBottomNodeY[curr] == leftTopNodeY[i]))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}

	/// <summary>
	/// Looks diceNo nodes ahead of node curr on the color's path and returns whether that landing
	/// meets a pawn, storing the matched path's code in killColor. A landing on one of the eight
	/// safe squares returns false without further checks.
	/// </summary>
	bool checkForEnemyThinkKill(int color, int curr)
	{
		bool status = false;

		// curr becomes the landing node index from here on.
		curr += diceNo;
		float[] currXPos = leftBottomNodeX;
		float[] currYPos = leftBottomNodeY;


		bool isThisnormalTile = true;

		if (color == 1)
		{
			currXPos = leftBottomNodeX;
			currYPos = leftBottomNodeY;
		}
		else if (color == 2)
		{
			currXPos = leftTopNodeX;
			currYPos = leftTopNodeY;
		}
		else if (color == 3)
		{
			currXPos = rightTopNodeX;
			currYPos = rightTopNodeY;
		}
		else if (color == 4)
		{
			currXPos = rightBottomNodeX;
			currYPos = rightBottomNodeY;
		}
		// Exact coordinate match against each of the eight safe squares.
		for (int i = 0; i < safePosX.Length; i++)
		{
			if (
				currXPos[curr] == safePosX[i]
				&& currYPos[curr] == safePosY[i])
			{
				isThisnormalTile = false;
				break;

			}
		}
		if (isThisnormalTile == true)
		{
			// Scans every node index i of the other paths for one at the landing spot.
			for (int i = 0; i < leftBottomNodeX.Length; i++)
			{
				if (forKillParam(color, i, curr) == true)
				{
					float[] tempXPos, tempYPos;

					List<GameObject> rightBottomList = new List<GameObject>();
					List<GameObject> rightTopList = new List<GameObject>();

					List<GameObject> leftTopList = new List<GameObject>();
					List<GameObject> leftBottomList = new List<GameObject>();


					for (int j = 0; j < 4; j++)
					{
						rightBottomList.Add(pawnsObj[12 + j]);
						rightTopList.Add(pawnsObj[8 + j]);
						leftTopList.Add(pawnsObj[4 + j]);
						leftBottomList.Add(pawnsObj[j]);

					}

					float[] leftBottomXposTemp = leftBottomNodeX;
					float[] leftBottomYposTemp = leftBottomNodeY;

					float[] leftTopXposTemp = leftTopNodeX;
					float[] leftTopYposTemp = leftTopNodeY;

					float[] rightTopXposTemp = rightTopNodeX;
					float[] rightTopYposTemp = rightTopNodeY;

					float[] rightBottomXposTemp = rightBottomNodeX;
					float[] rightBottomYposTemp = rightBottomNodeY;


					tempXPos = leftTopXposTemp;
					tempYPos = leftTopYposTemp;

					// The first other path matching at node i wins, in the order leftTop,
					// rightTop, rightBottom, leftBottom, with the mover's own color skipped.
					// leftTop stays chosen when none of the branches matches.
					if ((currXPos[curr] == leftTopXposTemp[i] && currYPos[curr] == leftTopYposTemp[i]) &&
						color != 2)
					{
						rightBottomList = leftTopList;
						tempXPos = leftTopXposTemp;
						tempYPos = leftTopYposTemp;

					}
					else if ((currXPos[curr] == rightTopXposTemp[i] && currYPos[curr] == rightTopYposTemp[i]) &&
						color != 3)
					{
						rightBottomList = rightTopList;
						tempXPos = rightTopXposTemp;
						tempYPos = rightTopYposTemp;

					}
					else if ((currXPos[curr] == rightBottomXposTemp[i] && currYPos[curr] == rightBottomYposTemp[i]) &&
						color != 4)
					{
						rightBottomList = rightBottomList;
						tempXPos = rightBottomXposTemp;
						tempYPos = rightBottomYposTemp;

					}
					else if ((currXPos[curr] == leftBottomXposTemp[i] && currYPos[curr] == leftBottomYposTemp[i]) &&
						color != 1)
					{
						rightBottomList = leftBottomList;
						tempXPos = leftBottomXposTemp;
						tempYPos = leftBottomYposTemp;

					}


					// The current seat's on-board pawn counters are looked up on the chosen path
					// and compared with the landing spot; the first hit returns true.
					for (int k = GetCurrentPawn1Index(); k <= GetCurrentPawn4Index(); k++)
					{
						if (pawnsObjCounter[k] < 0)
						{
							continue;
						}
						if (tempXPos[pawnsObjCounter[k]] == currXPos[curr] &&
							tempYPos[pawnsObjCounter[k]] == currYPos[curr])
						{
							// Array == compares references here. The temporaries alias the field
							// arrays, so this tells which path was chosen.
							if (tempXPos == leftBottomNodeX)
							{
								killColor = 1;
							}
							else if (tempXPos == leftTopNodeX)
							{
								killColor = 2;
							}
							else if (tempXPos == rightTopNodeX)
							{
								killColor = 3;
							}
							else if (tempXPos == rightBottomNodeX)
							{
								killColor = 4;
							}

							status = true;
							return status;
						}
					}
				}


			}
		}

		return status;
	}
	/// <summary>
	/// Same landing test as checkForEnemyThinkKill, but curr is used as given unless aiCal adds
	/// diceNo. The pawns searched belong to the seat owning the matched path. A match stores
	/// killColor and killTokenNo and sets animateKillStatus, and no pawn is moved here.
	/// </summary>
	void checkForKillingOthers(int color, int curr, bool aiCal = false)
	{
		if (aiCal)
		{


			curr += diceNo;
		}
		float[] currXPos, currYPos;

		bool isThisnormalTile = true;
		// Local names for the path arrays; arrays are reference types, so these point at the same
		// data rather than holding copies.
		float[] leftTopXposTemp = leftTopNodeX;
		float[] leftTopYposTemp = leftTopNodeY;

		float[] rightTopXposTemp = rightTopNodeX;
		float[] rightTopYposTemp = rightTopNodeY;

		float[] rightBottomXposTemp = rightBottomNodeX;
		float[] rightBottomYposTemp = rightBottomNodeY;

		float[] leftBottomXposTemp = leftBottomNodeX;
		float[] leftBottomYposTemp = leftBottomNodeY;


		if (color == 1)
		{
			currXPos = leftBottomXposTemp;
			currYPos = leftBottomYposTemp;
		}
		else if (color == 2)
		{

			currXPos = leftTopXposTemp;
			currYPos = leftTopYposTemp;
		}
		else if (color == 3)
		{
			currXPos = rightTopXposTemp;
			currYPos = rightTopYposTemp;
		}
		else
		{
			currXPos = rightBottomXposTemp;
			currYPos = rightBottomYposTemp;
		}

		// A safe square blocks any match.
		for (int i = 0; i < safePosX.Length; i++)
		{
			if (
				currXPos[curr] == safePosX[i]
				&& currYPos[curr] == safePosY[i])
			{
				isThisnormalTile = false;
				break;

			}
		}
		if (isThisnormalTile == true)
		{
			for (int i = 0; i < leftBottomNodeX.Length; i++)
			{
				if (forKillParam(color, i, curr) == true)
				{
					List<GameObject> tempList = new List<GameObject>();

					float[] tempXpostemp, tempYPostemp;


					List<GameObject> rightBottomList = new List<GameObject>();
					List<GameObject> rightTopList = new List<GameObject>();

					List<GameObject> leftTopList = new List<GameObject>();
					List<GameObject> leftBottomList = new List<GameObject>();




					for (int j = 0; j < 4; j++)
					{
						rightBottomList.Add(pawnsObj[12 + j]);
						rightTopList.Add(pawnsObj[8 + j]);
						leftTopList.Add(pawnsObj[4 + j]);
						leftBottomList.Add(pawnsObj[j]);

					}
					int fromIndex = -1;

					tempXpostemp = leftTopXposTemp;
					tempYPostemp = leftTopYposTemp;

					// The first other path matching at node i is chosen, in the order leftTop,
					// rightTop, rightBottom, leftBottom, skipping the mover's own color. fromIndex
					// becomes that seat's first pawn index: 4, 8, 12 or 0.
					if ((leftTopXposTemp[i] == currXPos[curr] && leftTopYposTemp[i] == currYPos[curr]) &&
						color != 2)
					{
						tempXpostemp = leftTopXposTemp;
						tempYPostemp = leftTopYposTemp;
						fromIndex = 4;
						rightBottomList = leftTopList;
					}
					else if ((rightTopXposTemp[i] == currXPos[curr] && rightTopYposTemp[i] == currYPos[curr]) &&
						color != 3)
					{
						tempXpostemp = rightTopXposTemp;
						tempYPostemp = rightTopYposTemp;
						fromIndex = 8;
						rightBottomList = rightTopList;
					}
					else if ((rightBottomXposTemp[i] == currXPos[curr] && rightBottomYposTemp[i] == currYPos[curr]) &&
						color != 4)
					{
						tempXpostemp = rightBottomXposTemp;
						tempYPostemp = rightBottomYposTemp;
						fromIndex = 12;

						rightBottomList = rightBottomList;
					}
					else if ((leftBottomXposTemp[i] == currXPos[curr] && leftBottomYposTemp[i] == currYPos[curr]) &&
						color != 1)
					{
						tempXpostemp = leftBottomXposTemp;
						tempYPostemp = leftBottomYposTemp;
						fromIndex = 0;

						rightBottomList = leftBottomList;
					}

					if (fromIndex != -1)
					{


						// Only that seat's pawns out of base are compared, each looked up at its
						// own counter on its own path.
						for (int k = fromIndex; k < fromIndex + 4; k++)
						{

							if (pawnsObjCounter[k] < 0)
							{
								continue;
							}
							if ((tempXpostemp[pawnsObjCounter[k]] == currXPos[curr] &&
								tempYPostemp[pawnsObjCounter[k]] == currYPos[curr]))
							{


								if (tempXpostemp == leftBottomNodeX)
								{
									killColor = 1;
								}
								else if (tempXpostemp == leftTopNodeX)
								{
									killColor = 2;
								}
								else if (tempXpostemp == rightTopNodeX)
								{
									killColor = 3;
								}
								else if (tempXpostemp == rightBottomNodeX)
								{
									killColor = 4;
								}

								// killTokenNo counts pawn indexes from one across all 16, so pawn
								// 9 gives 10. A later match in the loops overwrites an earlier
								// one.
								killTokenNo = k + 1;
								animateKillStatus = true;
							}

						}


					}

				}
			}
		}
	}

	/// <summary>
	/// Maps tokenNo 1 to 4 to the current seat's pawn indexes from GetCurrentPawn1Index to
	/// GetCurrentPawn4Index. That index is passed as curr along with the color code, and codes or
	/// numbers outside 1 to 4 do nothing.
	/// </summary>
	void checkForKill(int color, int tokenNo)
	{
		{
			if (color == 1)
			{
				switch (tokenNo)
				{
					case 1:
						checkForKillingOthers(1, GetCurrentPawn1Index());
						break;
					case 2:
						checkForKillingOthers(1, GetCurrentPawn2Index());
						break;
					case 3:
						checkForKillingOthers(1, GetCurrentPawn3Index());
						break;
					case 4:
						checkForKillingOthers(1, GetCurrentPawn4Index());
						break;
					default:
						break;
				}
			}
			if (color == 2)
			{

				switch (tokenNo)
				{
					case 1:
						checkForKillingOthers(2, GetCurrentPawn1Index());
						break;
					case 2:
						checkForKillingOthers(2, GetCurrentPawn2Index());
						break;
					case 3:
						checkForKillingOthers(2, GetCurrentPawn3Index());
						break;
					case 4:
						checkForKillingOthers(2, GetCurrentPawn4Index());
						break;
					default:
						break;
				}
			}
			if (color == 3)
			{
				switch (tokenNo)
				{
					case 1:
						checkForKillingOthers(3, GetCurrentPawn1Index());
						break;
					case 2:
						checkForKillingOthers(3, GetCurrentPawn2Index());
						break;
					case 3:
						checkForKillingOthers(3, GetCurrentPawn3Index());
						break;
					case 4:
						checkForKillingOthers(3, GetCurrentPawn4Index());
						break;
					default:
						break;
				}
			}
			if (color == 4)
			{
				switch (tokenNo)
				{
					case 1:
						checkForKillingOthers(4, GetCurrentPawn1Index());
						break;
					case 2:
						checkForKillingOthers(4, GetCurrentPawn2Index());
						break;
					case 3:
						checkForKillingOthers(4, GetCurrentPawn3Index());
						break;
					case 4:
						checkForKillingOthers(4, GetCurrentPawn4Index());
						break;
					default:
						break;
				}
			}
		}
	}

	/// <summary>
	/// Returns the color code of the seat on turn, which equals currentTurnIndex plus one; seat 3
	/// gives 4.
	/// </summary>
	int getColorEnemy()
	{
		return playerColorInt[currentTurnIndex];
	}

	/// <summary>
	/// Picks a pawn of the current seat for diceNo and returns its pawn index plus one, or -1 when
	/// no rule matches. A pawn that lands exactly on node 56 is taken first. Otherwise
	/// aiDifficultyMode sets the order of preferences among releasing a base pawn, landing on a
	/// safe square and taking the first pawn that fits, as laid out in the three branches below.
	/// </summary>
	int GenerateAiToken()
	{

		bool GotSix = false;


		bool arePawnsEqual = false;
		bool aiPlayLastMove = false;
		bool canMoveToSafeZone = false;
		bool seenNormalMoveToken = false;
		int finalGenerateToken = -1;

		bool canKillSomeone = false;
		int canKillTokenNoIndex = 0;

		bool pawnsMoveableCounter = false;

		for (int i = GetCurrentPawn1Index(); i <= GetCurrentPawn4Index(); i++)
		{
			if (pawnsObjCounter[i] < 0)
			{
				continue;
			}
		}


		if (!pawnsMoveableCounter)
		{
			for (int i = GetCurrentPawn1Index(); i <= GetCurrentPawn4Index(); i++)
			{
				if (!aiPlayLastMove)
				{
					// Example: counter 50 with diceNo 6 reaches 56 exactly, so that pawn finishes.
					if (pawnsObjCounter[i] + diceNo == 56)
					{
						finalGenerateToken = i + 1;
						aiPlayLastMove = true;
						break;
					}
				}
				else
				{
					break;
				}
			}
		}
		if (pawnsMoveableCounter)
		{
			finalGenerateToken = canKillTokenNoIndex;
		}
		else
		{
			if (aiPlayLastMove)
			{
			}
			else
			{



				// Counts pawns out of base, including those already on node 56.
				int currActivePawnCounter = 0;
				for (int i = GetCurrentPawn1Index(); i <= GetCurrentPawn4Index(); i++)
				{
					if (pawnsObjCounter[i] > -1)
					{
						currActivePawnCounter++;
					}
				}

				// Mode 0 releases the first base pawn on 6 or more when fewer than two pawns are
				// out. Otherwise it takes the first pawn in index order that can either leave base
				// or fit its landing.
				if (aiDifficultyMode == 0)
				{
					if (currActivePawnCounter < 2 && diceNo >= 6)
					{
						for (int i = GetCurrentPawn1Index(); i <= GetCurrentPawn4Index(); i++)
						{
							if (pawnsObjCounter[i] < 0)
							{
								// A release overwrites diceNo with 1 before PawnIndexClicked runs.
								// For seats 1 to 3 that method places the pawn on node 0 without
								// reading diceNo.
								diceNo = 1;
								finalGenerateToken = i + 1;
								break;
							}
						}
					}
					else
					{
						for (int i = GetCurrentPawn1Index(); i <= GetCurrentPawn4Index(); i++)
						{
							if (pawnsObjCounter[i] < 0 && diceNo >= 6)
							{
								diceNo = 1;
								finalGenerateToken = i + 1;
								break;
							}
							if (pawnsObjCounter[i] > -1 && pawnsObjCounter[i] + diceNo <= 56)
							{
								finalGenerateToken = i + 1;
								break;
							}
						}
					}
				}
				else if (aiDifficultyMode == 1)
				{
					bool outBaseToken = false;
					bool outSafeZoneToken = false;

					// Mode 1 releases first on 6 or more while fewer than four pawns are out.
					// Failing that it looks for a safe landing, and then falls back to the first
					// pawn that fits.
					if (diceNo >= 6 && currActivePawnCounter < 4)
					{
						for (int i = GetCurrentPawn1Index(); i <= GetCurrentPawn4Index(); i++)
						{
							if (pawnsObjCounter[i] < 0 && diceNo >= 6)
							{
								outBaseToken = true;
								diceNo = 1;
								finalGenerateToken = i + 1;
								break;
							}
						}
					}

					if (!outBaseToken)
					{
						// colorIndex selects the seat's own path: 1 leftBottom, 2 leftTop, 3
						// rightTop, otherwise rightBottom.
						int colorIndex = currentTurnIndex + 1;
						float[] tempXPos, tempYPos;
						float[] leftTopXposTemp = leftTopNodeX;
						float[] leftTopYposTemp = leftTopNodeY;

						float[] rightTopXposTemp = rightTopNodeX;
						float[] rightTopYposTemp = rightTopNodeY;

						float[] rightBottomXposTemp = rightBottomNodeX;
						float[] rightBottomYposTemp = rightBottomNodeY;

						float[] leftBottomXposTemp = leftBottomNodeX;
						float[] leftBottomYposTemp = leftBottomNodeY;


						if (colorIndex == 1)
						{
							tempXPos = leftBottomXposTemp;
							tempYPos = leftBottomYposTemp;
						}
						else if (colorIndex == 2)
						{

							tempXPos = leftTopXposTemp;
							tempYPos = leftTopYposTemp;
						}
						else if (colorIndex == 3)
						{
							tempXPos = rightTopXposTemp;
							tempYPos = rightTopYposTemp;
						}
						else
						{
							tempXPos = rightBottomXposTemp;
							tempYPos = rightBottomYposTemp;
						}
						for (int i = GetCurrentPawn1Index(); i <= GetCurrentPawn4Index(); i++)
						{
							int pawnPos = pawnsObjCounter[i];

							if (pawnPos < 0)
							{
								continue;
							}

							int currPos = pawnPos + diceNo;

							if (currPos > 56)
							{
								continue;
							}

							for (int j = 0; j < leftBottomNodeX.Length && !outSafeZoneToken; j++)
							{
								for (int k = 0; k < safePosX.Length; k++)
								{
									// The landing node on the seat's own path is compared with all
									// eight safe squares.
									if (tempXPos[currPos] == safePosX[k] && tempYPos[currPos] == safePosY[k])
									{
										finalGenerateToken = i + 1;
										outSafeZoneToken = true;
										break;
									}
								}
							}

							if (outSafeZoneToken)
							{
								break;
							}
						}
					}

					// Fallback when neither a release nor a safe landing was chosen: the first
					// pawn in index order that can leave base or whose landing stays at or below
					// 56.
					if (!outBaseToken && !outSafeZoneToken)
					{
						for (int i = GetCurrentPawn1Index(); i <= GetCurrentPawn4Index(); i++)
						{
							if (pawnsObjCounter[i] < 0 && diceNo >= 6)
							{
								diceNo = 1;
								finalGenerateToken = i + 1;
								break;
							}
							if (pawnsObjCounter[i] > -1 && pawnsObjCounter[i] + diceNo <= 56)
							{
								finalGenerateToken = i + 1;
								break;
							}
						}
					}
				}
				else if (aiDifficultyMode == 2)
				{
					// Mode 2 looks for a safe landing before releasing, and then falls back like
					// the other modes.
					bool outSafeZoneToken = false;
					bool outBaseToken = false;

					int colorIndex = currentTurnIndex + 1;
					float[] tempXPos, tempYPos;
					float[] leftTopXposTemp = leftTopNodeX;
					float[] leftTopYposTemp = leftTopNodeY;

					float[] rightTopXposTemp = rightTopNodeX;
					float[] rightTopYposTemp = rightTopNodeY;

					float[] rightBottomXposTemp = rightBottomNodeX;
					float[] rightBottomYposTemp = rightBottomNodeY;

					float[] leftBottomXposTemp = leftBottomNodeX;
					float[] leftBottomYposTemp = leftBottomNodeY;


					if (colorIndex == 1)
					{
						tempXPos = leftBottomXposTemp;
						tempYPos = leftBottomYposTemp;
					}
					else if (colorIndex == 2)
					{

						tempXPos = leftTopXposTemp;
						tempYPos = leftTopYposTemp;
					}
					else if (colorIndex == 3)
					{
						tempXPos = rightTopXposTemp;
						tempYPos = rightTopYposTemp;
					}
					else
					{
						tempXPos = rightBottomXposTemp;
						tempYPos = rightBottomYposTemp;
					}
					for (int i = GetCurrentPawn1Index(); i <= GetCurrentPawn4Index(); i++)
					{
						int pawnPos = pawnsObjCounter[i];
						int currPos = pawnPos + diceNo;

						if (pawnPos < 0 || currPos > 56)
						{
							continue;
						}

						for (int j = 0; j < leftBottomNodeX.Length && !outSafeZoneToken; j++)
						{
							for (int k = 0; k < safePosX.Length; k++)
							{
								// Example: seat 1 has a pawn on node 5 and diceNo is 3. It lands
								// on node 8 of its own path, a safe square, so the method returns
								// 5 (pawn index 4 plus one).
								if (tempXPos[currPos] == safePosX[k] && tempYPos[currPos] == safePosY[k])
								{
									finalGenerateToken = i + 1;
									outSafeZoneToken = true;
									break;
								}
							}
						}

						if (outSafeZoneToken)
						{
							break;
						}
					}



					// A release is tried only when no safe landing was found.
					if (!outSafeZoneToken && diceNo >= 6 && currActivePawnCounter < 4)
					{
						for (int i = GetCurrentPawn1Index(); i <= GetCurrentPawn4Index(); i++)
						{
							if (pawnsObjCounter[i] < 0 && diceNo >= 6)
							{
								outBaseToken = true;
								diceNo = 1;
								finalGenerateToken = i + 1;
								break;
							}
						}
					}
					if (!outBaseToken && !outSafeZoneToken)
					{
						for (int i = GetCurrentPawn1Index(); i <= GetCurrentPawn4Index(); i++)
						{
							if (pawnsObjCounter[i] < 0 && diceNo >= 6)
							{
								diceNo = 1;
								finalGenerateToken = i + 1;
								break;
							}
							if (pawnsObjCounter[i] > -1 && pawnsObjCounter[i] + diceNo <= 56)
							{
								finalGenerateToken = i + 1;
								break;
							}
						}
					}





				}
			}
		}




		return finalGenerateToken;
	}

	/// <summary>
	/// Gives the 16 pawns their sprite by corner: 0-3 leftBottom, 4-7 leftTop, 8-11 rightTop, 12-15
	/// rightBottom. It compares each corner color with Color equality, and a corner color outside
	/// the four leaves the sprite as it was.
	/// </summary>
	void AssignColors()
	{
		for (int i = 0; i < 16; i++)
		{
			if (i < 4)
			{
				if (leftBottomPlayerColor == Color.red)
				{
					pawnsObj[i].GetComponent<SpriteRenderer>().sprite = redSprite;
				}
				if (leftBottomPlayerColor == Color.yellow)
				{
					pawnsObj[i].GetComponent<SpriteRenderer>().sprite = yellowSprite;
				}
				if (leftBottomPlayerColor == Color.blue)
				{
					pawnsObj[i].GetComponent<SpriteRenderer>().sprite = blueSprite;
				}
				if (leftBottomPlayerColor == Color.green)
				{
					pawnsObj[i].GetComponent<SpriteRenderer>().sprite = greenSprite;
				}
			}
			else if (i < 8)
			{
				if (leftTopPlayerColor == Color.red)
				{
					pawnsObj[i].GetComponent<SpriteRenderer>().sprite = redSprite;
				}
				if (leftTopPlayerColor == Color.yellow)
				{
					pawnsObj[i].GetComponent<SpriteRenderer>().sprite = yellowSprite;
				}
				if (leftTopPlayerColor == Color.blue)
				{
					pawnsObj[i].GetComponent<SpriteRenderer>().sprite = blueSprite;
				}
				if (leftTopPlayerColor == Color.green)
				{
					pawnsObj[i].GetComponent<SpriteRenderer>().sprite = greenSprite;
				}
			}
			else if (i < 12)
			{
				if (rightTopPlayerColor == Color.red)
				{
					pawnsObj[i].GetComponent<SpriteRenderer>().sprite = redSprite;
				}
				if (rightTopPlayerColor == Color.yellow)
				{
					pawnsObj[i].GetComponent<SpriteRenderer>().sprite = yellowSprite;
				}
				if (rightTopPlayerColor == Color.blue)
				{
					pawnsObj[i].GetComponent<SpriteRenderer>().sprite = blueSprite;
				}
				if (rightTopPlayerColor == Color.green)
				{
					pawnsObj[i].GetComponent<SpriteRenderer>().sprite = greenSprite;
				}
			}
			else if (i < 16)
			{
				if (rightBottomPlayerColor == Color.red)
				{
					pawnsObj[i].GetComponent<SpriteRenderer>().sprite = redSprite;
				}
				if (rightBottomPlayerColor == Color.yellow)
				{
					pawnsObj[i].GetComponent<SpriteRenderer>().sprite = yellowSprite;
				}
				if (rightBottomPlayerColor == Color.blue)
				{
					pawnsObj[i].GetComponent<SpriteRenderer>().sprite = blueSprite;
				}
				if (rightBottomPlayerColor == Color.green)
				{
					pawnsObj[i].GetComponent<SpriteRenderer>().sprite = greenSprite;
				}
			}
		}

	}
	/// <summary>
	/// Looks for pawns 0 to 11 whose position x and y equal exactly those of currentUpdatedTilePos,
	/// then of lastTilePos, both set by PawnIndexClicked. When two, three or four share the spot,
	/// it moves them to the origin, sets iHaveACompany on them and zeroes scales as listed for each
	/// count.
	/// </summary>
	void CheckAndScaleObjectsOnSameTileAfterMove()
	{

		// Indexes of the pawns found on the spot, filled in order and counted by objCounter.
		int[] objOnSelectedTile = new int[8];
		int objCounter = 0;

		for (int i = 0; i < 12; i++)
		{
			if (pawnsObj[i].transform.position.x == currentUpdatedTilePos.x)
			{
				if (pawnsObj[i].transform.position.y == currentUpdatedTilePos.y)
				{
					objOnSelectedTile[objCounter] = i;
					objCounter++;
				}
			}
		}

		if (objCounter == 2)
		{
			pawnsObj[objOnSelectedTile[0]].transform.position = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[1]].transform.position = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[0]].GetComponent<PawnScript>().iHaveACompany = true;
			pawnsObj[objOnSelectedTile[1]].GetComponent<PawnScript>().iHaveACompany = true;
			pawnsObj[objOnSelectedTile[0]].transform.localScale = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[1]].transform.localScale = new Vector3(0, 0, 0);
		}
		if (objCounter == 3)
		{
			pawnsObj[objOnSelectedTile[0]].transform.position = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[1]].transform.position = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[2]].transform.position = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[0]].GetComponent<PawnScript>().iHaveACompany = true;
			pawnsObj[objOnSelectedTile[1]].GetComponent<PawnScript>().iHaveACompany = true;
			pawnsObj[objOnSelectedTile[2]].GetComponent<PawnScript>().iHaveACompany = true;
			pawnsObj[objOnSelectedTile[0]].transform.localScale = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[1]].transform.localScale = new Vector3(0, 0, 0);
		}
		if (objCounter == 4)
		{
			pawnsObj[objOnSelectedTile[0]].transform.position = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[1]].transform.position = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[2]].transform.position = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[3]].transform.position = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[0]].GetComponent<PawnScript>().iHaveACompany = true;
			pawnsObj[objOnSelectedTile[1]].GetComponent<PawnScript>().iHaveACompany = true;
			pawnsObj[objOnSelectedTile[2]].GetComponent<PawnScript>().iHaveACompany = true;
			pawnsObj[objOnSelectedTile[3]].GetComponent<PawnScript>().iHaveACompany = true;
			pawnsObj[objOnSelectedTile[0]].transform.localScale = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[1]].transform.localScale = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[2]].transform.localScale = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[3]].transform.localScale = new Vector3(0, 0, 0);
		}

		//				or previous position

		objCounter = 0;
		// Second pass over the walk's start node, with objCounter reset just above.
		for (int i = 0; i < 12; i++)
		{
			if (pawnsObj[i].transform.position.x == lastTilePos.x)
			{
				if (pawnsObj[i].transform.position.y == lastTilePos.y)
				{
					objOnSelectedTile[objCounter] = i;
					objCounter++;
				}
			}
		}

		if (objCounter == 2)
		{
			pawnsObj[objOnSelectedTile[0]].transform.position = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[1]].transform.position = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[0]].GetComponent<PawnScript>().iHaveACompany = true;
			pawnsObj[objOnSelectedTile[1]].GetComponent<PawnScript>().iHaveACompany = true;
			pawnsObj[objOnSelectedTile[0]].transform.localScale = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[1]].transform.localScale = new Vector3(0, 0, 0);
		}
		if (objCounter == 3)
		{
			pawnsObj[objOnSelectedTile[0]].transform.position = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[1]].transform.position = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[2]].transform.position = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[0]].GetComponent<PawnScript>().iHaveACompany = true;
			pawnsObj[objOnSelectedTile[1]].GetComponent<PawnScript>().iHaveACompany = true;
			pawnsObj[objOnSelectedTile[2]].GetComponent<PawnScript>().iHaveACompany = true;
			pawnsObj[objOnSelectedTile[0]].transform.localScale = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[1]].transform.localScale = new Vector3(0, 0, 0);
		}
		if (objCounter == 4)
		{
			pawnsObj[objOnSelectedTile[0]].transform.position = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[1]].transform.position = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[2]].transform.position = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[3]].transform.position = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[0]].GetComponent<PawnScript>().iHaveACompany = true;
			pawnsObj[objOnSelectedTile[1]].GetComponent<PawnScript>().iHaveACompany = true;
			pawnsObj[objOnSelectedTile[2]].GetComponent<PawnScript>().iHaveACompany = true;
			pawnsObj[objOnSelectedTile[3]].GetComponent<PawnScript>().iHaveACompany = true;
			pawnsObj[objOnSelectedTile[0]].transform.localScale = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[1]].transform.localScale = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[2]].transform.localScale = new Vector3(0, 0, 0);
			pawnsObj[objOnSelectedTile[3]].transform.localScale = new Vector3(0, 0, 0);
		}
	}

	/// <summary>
	/// Lays out four 57-node paths, one per seat, by moving the cursor prevXvel/prevYvel one
	/// offseter per node, straight or diagonally. A segment that leaves a cursor coordinate
	/// unchanged repeats it, which gives a straight run. The method consumes the cursor fields, so
	/// it must run once, and leftBottom must be built first: rightTop starts from its node 25,
	/// rightBottom from node 38 and leftTop from node 12.
	/// </summary>
	void generatePath()
	{
		leftBottomNodeX = new float[57];
		leftBottomNodeY = new float[57];

		rightTopNodeX = new float[57];
		rightTopNodeY = new float[57];

		rightBottomNodeX = new float[57];
		rightBottomNodeY = new float[57];

		leftTopNodeX = new float[57];
		leftTopNodeY = new float[57];

		for (int i = 0; i < 57; i++)
		{
			// Example: node 0 is (-0.7, -3.66 + 0.7) = (-0.7, -2.96), and nodes 1 to 4 climb by
			// 0.7 to y -0.16.
			if (i <= 4)
			{
				leftBottomNodeX[i] = prevXvel;
				leftBottomNodeY[i] = prevYvel + offseter;
				prevYvel = leftBottomNodeY[i];
				continue;
			}
			else if (i > 4 && i <= 10)
			{
				// prevYvel is not updated in this run, so nodes 5 to 10 all sit at y 0.54 while x
				// drops from -1.4 to -4.9. Node 5 is therefore a diagonal step.
				leftBottomNodeX[i] = prevXvel - offseter;
				leftBottomNodeY[i] = prevYvel + offseter;
				prevXvel = leftBottomNodeX[i];
				continue;
			}
			else if (i > 10 && i <= 12)
			{
				// Reloads y from the previous node, so nodes 11 and 12 climb to 1.24 and 1.94 at x
				// -4.9.
				prevYvel = leftBottomNodeY[i - 1];
				leftBottomNodeX[i] = prevXvel;
				leftBottomNodeY[i] = prevYvel + offseter;
				continue;

			}
			else if (i > 12 && i <= 17)
			{
				// prevYvel still holds node 11's y here, so nodes 13 to 17 share y 1.94 while x
				// steps right from -4.2 to -1.4.
				prevXvel = leftBottomNodeX[i - 1];
				leftBottomNodeX[i] = prevXvel + offseter;
				leftBottomNodeY[i] = prevYvel + offseter;
				continue;

			}
			else if (i == 18)
			{

				// Node 18 is a diagonal step to (-0.7, 2.64).
				prevYvel = leftBottomNodeY[i - 1];
				prevXvel = leftBottomNodeX[i - 1];

				leftBottomNodeX[i] = prevXvel + offseter;
				leftBottomNodeY[i] = prevYvel + offseter;
				continue;

			}
			else if (i > 18 && i <= 23)
			{
				prevYvel = leftBottomNodeY[i - 1];
				prevXvel = leftBottomNodeX[i - 1];

				leftBottomNodeX[i] = prevXvel;
				leftBottomNodeY[i] = prevYvel + offseter;
				continue;

			}
			else if (i > 23 && i <= 25)
			{
				prevYvel = leftBottomNodeY[i - 1];

				leftBottomNodeX[i] = prevXvel + offseter;
				leftBottomNodeY[i] = prevYvel;
				prevXvel = leftBottomNodeX[i];
				continue;

			}
			else if (i > 25 && i <= 30)
			{
				leftBottomNodeX[i] = prevXvel;
				leftBottomNodeY[i] = prevYvel - offseter;
				prevYvel = leftBottomNodeY[i];
				continue;

			}
			else if (i == 31)
			{
				prevYvel = leftBottomNodeY[i - 1];
				prevXvel = leftBottomNodeX[i - 1];

				leftBottomNodeX[i] = prevXvel + offseter;
				leftBottomNodeY[i] = prevYvel - offseter;
				prevXvel = leftBottomNodeX[i];
				continue;

			}
			else if (i > 31 && i <= 36)
			{
				prevYvel = leftBottomNodeY[i - 1];
				prevXvel = leftBottomNodeX[i - 1];

				leftBottomNodeX[i] = prevXvel + offseter;
				leftBottomNodeY[i] = prevYvel;
				prevXvel = leftBottomNodeX[i];
				continue;

			}
			else if (i > 36 && i <= 38)
			{
				leftBottomNodeX[i] = prevXvel;
				leftBottomNodeY[i] = prevYvel - offseter;
				prevYvel = leftBottomNodeY[i];
				continue;

			}
			else if (i > 38 && i <= 43)
			{
				leftBottomNodeX[i] = prevXvel - offseter;
				leftBottomNodeY[i] = prevYvel;
				prevXvel = leftBottomNodeX[i];
				continue;

			}
			else if (i == 44)
			{
				prevYvel = leftBottomNodeY[i - 1];
				prevXvel = leftBottomNodeX[i - 1];

				leftBottomNodeX[i] = prevXvel - offseter;
				leftBottomNodeY[i] = prevYvel - offseter;
				prevXvel = leftBottomNodeX[i];
				continue;

			}
			else if (i > 44 && i <= 49)
			{
				prevYvel = leftBottomNodeY[i - 1];
				prevXvel = leftBottomNodeX[i - 1];

				leftBottomNodeX[i] = prevXvel;
				leftBottomNodeY[i] = prevYvel - offseter;
				prevYvel = leftBottomNodeY[i];
				continue;

			}
			else if (i == 50)
			{
				leftBottomNodeX[i] = prevXvel - offseter;
				leftBottomNodeY[i] = prevYvel;
				prevXvel = leftBottomNodeX[i];
				continue;

			}
			else if (i > 50)
			{
				// From node 50 the last six nodes step one way, ending the path at node 56.
				leftBottomNodeX[i] = prevXvel;
				leftBottomNodeY[i] = prevYvel + offseter;
				prevYvel = leftBottomNodeY[i];
				continue;

			}

		}



		// rightTop is anchored on leftBottom node 25; its node 0 lies one step below it.
		prevXvel = leftBottomNodeX[25];
		prevYvel = leftBottomNodeY[25];

		for (int i = 0; i < 57; i++)
		{
			if (i <= 4)
			{
				rightTopNodeX[i] = prevXvel;
				rightTopNodeY[i] = prevYvel - offseter;
				prevYvel = rightTopNodeY[i];
				continue;
			}
			else if (i > 4 && i <= 10)
			{
				rightTopNodeX[i] = prevXvel + offseter;
				rightTopNodeY[i] = prevYvel - offseter;
				prevXvel = rightTopNodeX[i];
				continue;
			}
			else if (i > 10 && i <= 12)
			{
				prevYvel = rightTopNodeY[i - 1];
				rightTopNodeX[i] = prevXvel;
				rightTopNodeY[i] = prevYvel - offseter;
				continue;

			}
			else if (i > 12 && i <= 17)
			{
				prevXvel = rightTopNodeX[i - 1];
				prevYvel = rightTopNodeY[i - 1];
				rightTopNodeX[i] = prevXvel - offseter;
				rightTopNodeY[i] = prevYvel;
				continue;

			}
			else if (i == 18)
			{

				prevYvel = rightTopNodeY[i - 1];
				prevXvel = rightTopNodeX[i - 1];

				rightTopNodeX[i] = prevXvel - offseter;
				rightTopNodeY[i] = prevYvel - offseter;
				continue;

			}
			else if (i > 18 && i <= 23)
			{
				prevYvel = rightTopNodeY[i - 1];
				prevXvel = rightTopNodeX[i - 1];

				rightTopNodeX[i] = prevXvel;
				rightTopNodeY[i] = prevYvel - offseter;
				continue;

			}
			else if (i > 23 && i <= 25)
			{
				prevYvel = rightTopNodeY[i - 1];

				rightTopNodeX[i] = prevXvel - offseter;
				rightTopNodeY[i] = prevYvel;
				prevXvel = rightTopNodeX[i];
				continue;

			}
			else if (i > 25 && i <= 30)
			{
				rightTopNodeX[i] = prevXvel;
				rightTopNodeY[i] = prevYvel + offseter;
				prevYvel = rightTopNodeY[i];
				continue;

			}
			else if (i == 31)
			{
				prevYvel = rightTopNodeY[i - 1];
				prevXvel = rightTopNodeX[i - 1];

				rightTopNodeX[i] = prevXvel - offseter;
				rightTopNodeY[i] = prevYvel + offseter;
				prevXvel = rightTopNodeX[i];
				continue;

			}
			else if (i > 31 && i <= 36)
			{
				prevYvel = rightTopNodeY[i - 1];
				prevXvel = rightTopNodeX[i - 1];

				rightTopNodeX[i] = prevXvel - offseter;
				rightTopNodeY[i] = prevYvel;
				prevXvel = rightTopNodeX[i];
				continue;

			}
			else if (i > 36 && i <= 38)
			{
				rightTopNodeX[i] = prevXvel;
				rightTopNodeY[i] = prevYvel + offseter;
				prevYvel = rightTopNodeY[i];
				continue;

			}
			else if (i > 38 && i <= 43)
			{
				rightTopNodeX[i] = prevXvel + offseter;
				rightTopNodeY[i] = prevYvel;
				prevXvel = rightTopNodeX[i];
				continue;

			}
			else if (i == 44)
			{
				prevYvel = rightTopNodeY[i - 1];
				prevXvel = rightTopNodeX[i - 1];

				rightTopNodeX[i] = prevXvel + offseter;
				rightTopNodeY[i] = prevYvel + offseter;
				prevXvel = rightTopNodeX[i];
				continue;

			}
			else if (i > 44 && i <= 49)
			{
				prevYvel = rightTopNodeY[i - 1];
				prevXvel = rightTopNodeX[i - 1];

				rightTopNodeX[i] = prevXvel;
				rightTopNodeY[i] = prevYvel - offseter;
				prevYvel = rightTopNodeY[i];
				continue;

			}
			else if (i == 50)
			{
				rightTopNodeX[i] = prevXvel + offseter;
				rightTopNodeY[i] = prevYvel;
				prevXvel = rightTopNodeX[i];
				continue;

			}
			else if (i > 50)
			{
				rightTopNodeX[i] = prevXvel;
				rightTopNodeY[i] = prevYvel - offseter;
				prevYvel = rightTopNodeY[i];
				continue;

			}

		}



		// rightBottom is anchored on leftBottom node 38; its node 0 lies one step to the left.
		prevXvel = leftBottomNodeX[38];
		prevYvel = leftBottomNodeY[38];

		for (int i = 0; i < 57; i++)
		{
			if (i <= 4)
			{
				rightBottomNodeX[i] = prevXvel - offseter;
				rightBottomNodeY[i] = prevYvel;
				prevXvel = rightBottomNodeX[i];
				continue;
			}
			else if (i == 5)
			{
				rightBottomNodeX[i] = prevXvel - offseter;
				rightBottomNodeY[i] = prevYvel - offseter;
				continue;

			}
			else if (i > 5 && i <= 10)
			{
				prevXvel = rightBottomNodeX[i - 1];
				prevYvel = rightBottomNodeY[i - 1];

				rightBottomNodeX[i] = prevXvel;
				rightBottomNodeY[i] = prevYvel - offseter;
				prevYvel = rightBottomNodeY[i];
				continue;

			}
			else if (i > 10 && i <= 12)
			{
				prevYvel = rightBottomNodeY[i - 1];
				rightBottomNodeX[i] = prevXvel - offseter;
				rightBottomNodeY[i] = prevYvel;
				prevXvel = rightBottomNodeX[i];
				continue;

			}
			else if (i > 12 && i <= 17)
			{
				prevXvel = rightBottomNodeX[i - 1];
				prevYvel = rightBottomNodeY[i - 1];
				rightBottomNodeX[i] = prevXvel;
				rightBottomNodeY[i] = prevYvel + offseter;
				continue;

			}
			else if (i == 18)
			{

				prevYvel = rightBottomNodeY[i - 1];
				prevXvel = rightBottomNodeX[i - 1];

				rightBottomNodeX[i] = prevXvel - offseter;
				rightBottomNodeY[i] = prevYvel + offseter;
				continue;

			}
			else if (i > 18 && i <= 23)
			{
				prevYvel = rightBottomNodeY[i - 1];
				prevXvel = rightBottomNodeX[i - 1];

				rightBottomNodeX[i] = prevXvel - offseter;
				rightBottomNodeY[i] = prevYvel;
				continue;

			}
			else if (i > 23 && i <= 25)
			{
				prevXvel = rightBottomNodeX[i - 1];
				prevYvel = rightBottomNodeY[i - 1];

				rightBottomNodeX[i] = prevXvel;
				rightBottomNodeY[i] = prevYvel + offseter;
				prevXvel = rightBottomNodeX[i];
				continue;

			}
			else if (i > 25 && i <= 30)
			{
				prevXvel = rightBottomNodeX[i - 1];
				prevYvel = rightBottomNodeY[i - 1];

				rightBottomNodeX[i] = prevXvel + offseter;
				rightBottomNodeY[i] = prevYvel;
				prevYvel = rightBottomNodeY[i];
				continue;

			}
			else if (i == 31)
			{
				prevYvel = rightBottomNodeY[i - 1];
				prevXvel = rightBottomNodeX[i - 1];

				rightBottomNodeX[i] = prevXvel + offseter;
				rightBottomNodeY[i] = prevYvel + offseter;
				prevXvel = rightBottomNodeX[i];
				continue;

			}
			else if (i > 31 && i <= 36)
			{
				prevYvel = rightBottomNodeY[i - 1];
				prevXvel = rightBottomNodeX[i - 1];

				rightBottomNodeX[i] = prevXvel;
				rightBottomNodeY[i] = prevYvel + offseter;
				prevYvel = rightBottomNodeY[i];
				continue;

			}
			else if (i > 36 && i <= 38)
			{
				rightBottomNodeX[i] = prevXvel + offseter;
				rightBottomNodeY[i] = prevYvel;
				prevXvel = rightBottomNodeX[i];
				continue;

			}
			else if (i > 38 && i <= 43)
			{
				rightBottomNodeX[i] = prevXvel;
				rightBottomNodeY[i] = prevYvel - offseter;
				prevYvel = rightBottomNodeY[i];
				continue;

			}
			else if (i == 44)
			{
				prevYvel = rightBottomNodeY[i - 1];
				prevXvel = rightBottomNodeX[i - 1];

				rightBottomNodeX[i] = prevXvel + offseter;
				rightBottomNodeY[i] = prevYvel - offseter;
				prevXvel = rightBottomNodeX[i];
				continue;

			}
			else if (i > 44 && i <= 49)
			{
				prevYvel = rightBottomNodeY[i - 1];
				prevXvel = rightBottomNodeX[i - 1];

				rightBottomNodeX[i] = prevXvel + offseter;
				rightBottomNodeY[i] = prevYvel;
				prevYvel = rightBottomNodeY[i];
				continue;

			}
			else if (i == 50)
			{
				prevXvel = rightBottomNodeX[i - 1];
				rightBottomNodeX[i] = prevXvel;
				rightBottomNodeY[i] = prevYvel - offseter;
				prevYvel = rightBottomNodeY[i];
				continue;

			}
			else if (i > 50)
			{
				rightBottomNodeX[i] = prevXvel - offseter;
				rightBottomNodeY[i] = prevYvel;
				prevXvel = rightBottomNodeX[i];
				continue;

			}

		}


		// leftTop is anchored on leftBottom node 12; its node 0 lies one step to the right.
		prevXvel = leftBottomNodeX[12];
		prevYvel = leftBottomNodeY[12];

		for (int i = 0; i < 57; i++)
		{
			if (i <= 4)
			{
				leftTopNodeX[i] = prevXvel + offseter;
				leftTopNodeY[i] = prevYvel;
				prevXvel = leftTopNodeX[i];
				continue;
			}
			else if (i == 5)
			{

				leftTopNodeX[i] = prevXvel + offseter;
				leftTopNodeY[i] = prevYvel + offseter;
				continue;

			}
			else if (i > 5 && i <= 10)
			{
				prevXvel = leftTopNodeX[i - 1];
				prevYvel = leftTopNodeY[i - 1];

				leftTopNodeX[i] = prevXvel;
				leftTopNodeY[i] = prevYvel + offseter;
				prevYvel = leftTopNodeY[i];
				continue;

			}
			else if (i > 10 && i <= 12)
			{
				prevYvel = leftTopNodeY[i - 1];
				leftTopNodeX[i] = prevXvel + offseter;
				leftTopNodeY[i] = prevYvel;
				prevXvel = leftTopNodeX[i];
				continue;

			}
			else if (i > 12 && i <= 17)
			{
				prevXvel = leftTopNodeX[i - 1];
				prevYvel = leftTopNodeY[i - 1];
				leftTopNodeX[i] = prevXvel;
				leftTopNodeY[i] = prevYvel - offseter;
				continue;

			}
			else if (i == 18)
			{
				prevYvel = leftTopNodeY[i - 1];
				prevXvel = leftTopNodeX[i - 1];

				leftTopNodeX[i] = prevXvel + offseter;
				leftTopNodeY[i] = prevYvel - offseter;
				continue;

			}
			else if (i > 18 && i <= 23)
			{
				prevYvel = leftTopNodeY[i - 1];
				prevXvel = leftTopNodeX[i - 1];

				leftTopNodeX[i] = prevXvel + offseter;
				leftTopNodeY[i] = prevYvel;
				continue;

			}
			else if (i > 23 && i <= 25)
			{
				prevXvel = leftTopNodeX[i - 1];
				prevYvel = leftTopNodeY[i - 1];
				leftTopNodeX[i] = prevXvel;
				leftTopNodeY[i] = prevYvel - offseter;
				prevXvel = leftTopNodeX[i];
				continue;

			}
			else if (i > 25 && i <= 30)
			{
				prevXvel = leftTopNodeX[i - 1];
				prevYvel = leftTopNodeY[i - 1];

				leftTopNodeX[i] = prevXvel - offseter;
				leftTopNodeY[i] = prevYvel;
				prevYvel = leftTopNodeY[i];
				continue;

			}
			else if (i == 31)
			{
				prevYvel = leftTopNodeY[i - 1];
				prevXvel = leftTopNodeX[i - 1];

				leftTopNodeX[i] = prevXvel - offseter;
				leftTopNodeY[i] = prevYvel - offseter;
				prevXvel = leftTopNodeX[i];
				continue;

			}
			else if (i > 31 && i <= 36)
			{
				prevYvel = leftTopNodeY[i - 1];
				prevXvel = leftTopNodeX[i - 1];

				leftTopNodeX[i] = prevXvel;
				leftTopNodeY[i] = prevYvel - offseter;
				prevYvel = leftTopNodeY[i];
				continue;

			}
			else if (i > 36 && i <= 38)
			{

				leftTopNodeX[i] = prevXvel - offseter;
				leftTopNodeY[i] = prevYvel;
				prevXvel = leftTopNodeX[i];
				continue;

			}
			else if (i > 38 && i <= 43)
			{

				leftTopNodeX[i] = prevXvel;
				leftTopNodeY[i] = prevYvel + offseter;
				prevYvel = leftTopNodeY[i];
				continue;

			}
			else if (i == 44)
			{
				prevYvel = leftTopNodeY[i - 1];
				prevXvel = leftTopNodeX[i - 1];

				leftTopNodeX[i] = prevXvel - offseter;
				leftTopNodeY[i] = prevYvel + offseter;
				prevXvel = leftTopNodeX[i];
				continue;

			}
			else if (i > 44 && i <= 49)
			{
				prevYvel = leftTopNodeY[i - 1];
				prevXvel = leftTopNodeX[i - 1];

				leftTopNodeX[i] = prevXvel - offseter;
				leftTopNodeY[i] = prevYvel;
				prevYvel = leftTopNodeY[i];
				continue;

			}
			else if (i == 50)
			{
				prevXvel = leftTopNodeX[i - 1];
				leftTopNodeX[i] = prevXvel;
				leftTopNodeY[i] = prevYvel + offseter;
				prevYvel = leftTopNodeY[i];
				continue;

			}
			else if (i > 50)
			{

				leftTopNodeX[i] = prevXvel + offseter;
				leftTopNodeY[i] = prevYvel;
				prevXvel = leftTopNodeX[i];
				continue;

			}

		}


	}
}
