/*
 * Runs a four-colour board prototype. Start builds a 57-node path of screen positions for each
 * colour; the dice buttons set a roll after a one-second animation; and a pawn click moves that
 * pawn along its colour's path and passes the turn. The roll is shared through endNumber:
 * RollDice1Clicked or RollDice2Clicked set it from a delayed callback, and PawnIndexClicked uses
 * it and then clears it. Each pawn's progress is a node index in pawnsObjCounter that selects an
 * (x, y) pair from its colour's node arrays. Turn order is red (0), green (1), yellow (2), blue
 * (3), and Update shows the current turn each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;



public class TestScript : MonoBehaviour
{

	/// <summary>
	/// Sixteen pawn objects, indexed directly by PawnIndexClicked, so their order in the Inspector
	/// decides each pawn's colour block.
	/// </summary>
	public GameObject[] pawnsObj;
	/// <summary>
	/// Node index of each pawn on its own colour's path, 0 to 56; pawns start at node 0, and only
	/// PawnIndexClicked raises the value.
	/// </summary>
	int[] pawnsObjCounter=new int[16];
	public Text turnText;
	public GameObject dice1AnimObj;
	public GameObject dice2AnimObj;
	public GameObject dice1EndObj;
	public GameObject dice2EndObj;
	public Text dice1EndText;
	public Text dice2EndText;
	/// <summary>
	/// Pending roll: 0 when none, 1 to 6 from one die, 2 to 12 from two.
	/// </summary>
	int endNumber=0;
	/// <summary>
	/// Seconds gathered toward the next pathCounter step in Update.
	/// </summary>
	float _timeCounter=0;
	/// <summary>
	/// Cycles through 0 to 56, the same range as a path node index.
	/// </summary>
	int pathCounter=0;

	/// <summary>
	/// Local-position coordinates of red's path; index 0 is its first square and 56 its last, all
	/// filled by generatePath.
	/// </summary>
	int[] redNodeX;
	int[] redNodeY;

	/// <summary>
	/// The yellow, green and blue arrays hold the same path shape, turned about the point (0, -45)
	/// and seeded from red nodes in generatePath.
	/// </summary>
	int[] yellowNodeX;
	int[] yellowNodeY;

	int[] greenNodeX;
	int[] greenNodeY;

	int[] blueNodeX;
	int[] blueNodeY;

	/// <summary>
	/// Distance between neighbouring squares; every step in generatePath moves by this amount on X,
	/// on Y or on both.
	/// </summary>
	int offseter=70;

	/// <summary>
	/// Running cursor that generatePath reads and overwrites for all four paths; the start value
	/// (-70, -535) lies one square below red's node 0 at (-70, -465).
	/// </summary>
	int prevXvel=-70;
	int prevYvel=-535;

	/// <summary>
	/// 0 red, 1 green, 2 yellow, 3 blue, matching the pawn blocks in PawnIndexClicked.
	/// </summary>
	int currentTurnIndex=0;

	/// <summary>
	/// All flags start false; PawnIndexClicked clears the finishing colour's flag and sets the next
	/// one.
	/// </summary>
	bool[] playerTurn=new bool[4];
	int[] playerCounter=new int[4];


	void Start ()
	{
		// The node arrays must exist before any pawn click reads them; the path is built once,
		// because a second call would start red from wherever the green loop left the cursor.
		generatePath ();
		// Every pawn begins on node 0 of its path.
		for(int i=0;i<16;i++)
		{
			pawnsObjCounter[i]=0;
		}
		
	}


	// Update is called once per frame
	void Update ()
	{
		
		// Set every frame, so the label follows currentTurnIndex as soon as a click changes it;
		// values outside 0 to 3 leave the text as it was.
		if (currentTurnIndex == 0) {
			turnText.text = "Red's Turn";
		}
		if (currentTurnIndex == 2) {
			turnText.text = "Yellow's Turn";
		}

		if (currentTurnIndex == 1) {
			turnText.text = "Green's Turn";
		}
		if (currentTurnIndex == 3) {
			turnText.text = "Blue's Turn";
		}
		
		_timeCounter+=Time.deltaTime;
		if(_timeCounter>0.5f)
		{
			// Time past 0.5 s is dropped on reset, so each step takes at least half a second.
			_timeCounter=0;
			pathCounter++;
			// After 56 it wraps: the step after 56 gives 57, which becomes 0.
			if(pathCounter>56)
			{
				pathCounter=0;
			}
		
		}
	}


	void MovePlayer(int _number)
	{
		if (playerTurn [0]) {
			
		}
		if (playerTurn [1]) {
			
		}
		if (playerTurn [2]) {
			
		}
		if (playerTurn [3]) {
			
		}

	}
	/// <summary>
	/// Shows the spinning die for one second, then the result face with a roll of 1 to 6.
	/// </summary>
	public void RollDice1Clicked()
	{
		// Cleared at once, so a pawn click during the animation moves by 0 until the callback
		// stores the new roll.
		endNumber=0;
		dice1AnimObj.SetActive (true);
		dice1EndObj.SetActive (false);
		// StartCoroutine runs DelayedCall up to its first yield, so the Play call below still
		// starts the animation before the wait ends.
		StartCoroutine (DelayedCall (1.0f, delegate {
			
			dice1AnimObj.SetActive (false);
			dice1EndObj.SetActive (true);
			// Range with int arguments excludes the upper bound, so 7 gives faces 1 to 6.
			int _random=UnityEngine.Random.Range(1,7);
			endNumber=_random;
			dice1EndText.text=_random.ToString();
			
		}));
		dice1AnimObj.GetComponent<Animator>().Play("dice");

	}
	/// <summary>
	/// Invokes callBack once after delay seconds of scaled game time; both dice buttons use it to
	/// end their animation.
	/// </summary>
	IEnumerator DelayedCall (float delay, Action callBack)
	{
		yield return new WaitForSeconds(delay);
		callBack ();
	}


	/// <summary>
	/// Same flow as RollDice1Clicked, but with both dice animating together.
	/// </summary>
	public void RollDice2Clicked()
	{
		endNumber=0;
		dice1AnimObj.SetActive (true);
		dice2AnimObj.SetActive (true);
		dice1EndObj.SetActive (false);
		dice2EndObj.SetActive (false);
		dice1AnimObj.GetComponent<Animator>().Play("dice");
		dice2AnimObj.GetComponent<Animator>().Play("dice");
		StartCoroutine (DelayedCall (1.0f, delegate {
			
			dice1AnimObj.SetActive (false);
			dice2AnimObj.SetActive (false);
			dice1EndObj.SetActive (true);
			dice2EndObj.SetActive (true);
			// Two independent 1 to 6 rolls are summed into endNumber, e.g. 4 and 6 give 10, while
			// each text shows only its own die.
			int _random=UnityEngine.Random.Range(1,7);
			dice1EndText.text=_random.ToString();
			endNumber=_random;
			_random=UnityEngine.Random.Range(1,7);
			endNumber+=_random;
			dice2EndText.text=_random.ToString();
		}));

	}


	/// <summary>
	/// Pawns 0-3 are red, 4-7 green, 8-11 yellow and 12-15 blue. Each branch checks both bounds,
	/// so only the current colour's pawns move.
	/// </summary>
	public void PawnIndexClicked(int _index)
	{
		bool matched=false;
		if (currentTurnIndex == 0 && _index < 4) {
			// A sum above 56 would throw IndexOutOfRange on the next line, so such a roll leaves
			// the pawn where it is. Example: at 53, a roll of 5 would give 58.
			matched=true;
			if (pawnsObjCounter [_index] + endNumber <= 56)
				pawnsObjCounter [_index] += endNumber;
			// The pawn is placed on its stored node whether or not the roll was applied; with
			// endNumber 0 it is simply re-placed on its current node.
			pawnsObj [_index].transform.localPosition = new Vector3 (redNodeX [pawnsObjCounter [_index]], redNodeY [pawnsObjCounter [_index]], 0);

		
		}
		else if (currentTurnIndex == 1 && _index >= 4 && _index < 8) {
			// Green, yellow and blue repeat the red branch with their own pawn block and node
			// arrays.
			matched=true;
			if (pawnsObjCounter [_index] + endNumber <= 56)
				pawnsObjCounter [_index] += endNumber;
			pawnsObj [_index].transform.localPosition = new Vector3 (greenNodeX [pawnsObjCounter [_index]], greenNodeY [pawnsObjCounter [_index]], 0);

		}

		else if (currentTurnIndex == 2 && _index >= 8 && _index < 12) {
			matched=true;
			if (pawnsObjCounter [_index] + endNumber <= 56)
				pawnsObjCounter [_index] += endNumber;
			pawnsObj [_index].transform.localPosition = new Vector3 (yellowNodeX [pawnsObjCounter [_index]], yellowNodeY [pawnsObjCounter [_index]], 0);

		}
		else if (currentTurnIndex == 3 && _index >= 12 && _index < 16) {
			matched=true;
			if (pawnsObjCounter [_index] + endNumber <= 56)
				pawnsObjCounter [_index] += endNumber;
			pawnsObj [_index].transform.localPosition = new Vector3 (blueNodeX [pawnsObjCounter [_index]], blueNodeY [pawnsObjCounter [_index]], 0);

		}


		// The turn passes only when a branch above matched, so a click on another colour's pawn
		// keeps the current player's turn.
		if (!matched) {
			return;
		}
		// Clearing one flag and setting the next keeps at most one flag true after a move.
		playerTurn[currentTurnIndex]=false;
		// Clear the roll so the next player has to roll before moving.
		endNumber=0;
		// Advances 0, 1, 2, 3 and wraps back to 0: red, green, yellow, blue.
		currentTurnIndex++;
		if (currentTurnIndex > 3) {
			currentTurnIndex = 0;
		}
		playerTurn[currentTurnIndex]=true;


	}



	/// <summary>
	/// Builds the four paths in the order red, yellow, blue, green, each loop being a chain of
	/// index ranges that step by offseter from the running cursor. Where a branch writes nodes
	/// without saving one axis back to the cursor, every node in that range reuses the same cursor
	/// value on that axis, which turns a first diagonal step into a straight run. Yellow, blue and
	/// green start from red nodes 25, 38 and 12.
	/// </summary>
	void generatePath()
	{	
		redNodeX = new int[57];
		redNodeY = new int[57];

		yellowNodeX = new int[57];
		yellowNodeY = new int[57];

		blueNodeX = new int[57];
		blueNodeY = new int[57];

		greenNodeX = new int[57];
		greenNodeY = new int[57];
		for (int i = 0; i < 57; i++) {


			//if path is starting inside
			if (i <= 4) {
				// Nodes 0 to 4 go straight up at X = -70: Y = -465, -395, -325, -255, -185.
				redNodeX [i] = prevXvel;
				redNodeY [i] = prevYvel + offseter;
				prevYvel = redNodeY [i];
			}
			else if (i > 4 && i <= 10) {
				// prevYvel is not saved here, so Y stays -185 + 70 = -115 for nodes 5 to 10 while
				// X steps left from -140 to -490: one diagonal step, then a straight row.
				redNodeX [i] = prevXvel -offseter;
				redNodeY [i] = prevYvel + offseter;
				prevXvel = redNodeX [i];
			}
			else if (i> 10 && i <= 12) {
				// Reloading from the previous node makes nodes 11 and 12 climb at X = -490 to Y =
				// -45 and 25.
				prevYvel = redNodeY [i - 1];
				redNodeX [i] = prevXvel;
				redNodeY [i] = prevYvel + offseter;
			}
			else if (i > 12 && i <= 17) {
				// prevYvel still holds node 10's -45, so nodes 13 to 17 all sit at Y = 25 while X
				// runs from -420 to -140.
				prevXvel = redNodeX [i - 1];
				redNodeX [i] = prevXvel + offseter;
				redNodeY [i] = prevYvel + offseter;
			}
			else if (i == 18) {
				// Node 18 is the diagonal step up and right to (-70, 95).
				prevYvel = redNodeY [i - 1];
				prevXvel = redNodeX [i - 1];
				redNodeX[i] = prevXvel + offseter;
				redNodeY[i] = prevYvel + offseter;
			}
			else if (i > 18 && i <= 23) {
				// Nodes 19 to 23 rise at X = -70 up to Y = 445.
				prevYvel = redNodeY [i - 1];
				prevXvel = redNodeX [i - 1];
				redNodeX [i] = prevXvel;
				redNodeY [i] = prevYvel + offseter;
			}
			else if (i > 23 && i <= 25) {
				prevYvel = redNodeY [i - 1];
				// Nodes 24 and 25 move right along the top row to (0, 445) and (70, 445).
				redNodeX [i] = prevXvel + offseter;
				redNodeY [i] = prevYvel;
				prevXvel = redNodeX [i];
			}
			else if (i > 25 && i <= 30) {
				// Nodes 26 to 30 descend at X = 70 down to Y = 95.
				redNodeX [i] = prevXvel;
				redNodeY [i] = prevYvel - offseter;
				prevYvel = redNodeY [i];
			}
			else if (i == 31) {
				prevYvel = redNodeY [i - 1];
				prevXvel = redNodeX [i - 1];
				// Node 31 steps diagonally to (140, 25).
				redNodeX[i] = prevXvel + offseter;
				redNodeY[i] = prevYvel - offseter;
				prevXvel = redNodeX [i];
			}
			else if (i > 31 && i <= 36) {
				prevYvel = redNodeY [i - 1];
				prevXvel = redNodeX [i - 1];
				// Nodes 32 to 36 run right to X = 490 at Y = 25.
				redNodeX [i] = prevXvel + offseter;
				redNodeY [i] = prevYvel;
				prevXvel = redNodeX [i];
			}
			else if (i > 36 && i <= 38) {
				// Nodes 37 and 38 go down to (490, -45) and (490, -115).
				redNodeX [i] = prevXvel;
				redNodeY [i] = prevYvel - offseter;
				prevYvel = redNodeY [i];
			}
			else if (i > 38 && i <= 43) {
				// Nodes 39 to 43 run left to X = 140 at Y = -115.
				redNodeX [i] = prevXvel - offseter;
				redNodeY [i] = prevYvel;
				prevXvel = redNodeX [i];
			}
			else if (i == 44) {
				prevYvel = redNodeY [i - 1];
				prevXvel = redNodeX [i - 1];
				// Node 44 is the diagonal to (70, -185).
				redNodeX [i] = prevXvel - offseter;
				redNodeY [i] = prevYvel - offseter;
				prevXvel = redNodeX [i];
			}
			else if (i > 44 && i <= 49) {
				prevYvel = redNodeY [i - 1];
				prevXvel = redNodeX [i - 1];
				// Nodes 45 to 49 descend at X = 70 to the bottom row at Y = -535.
				redNodeX [i] = prevXvel;
				redNodeY [i] = prevYvel - offseter;
				prevYvel = redNodeY [i];
			}
			else if (i == 50) {
				// Node 50 steps left to (0, -535).
				redNodeX [i] = prevXvel - offseter;
				redNodeY [i] = prevYvel;
				prevXvel = redNodeX [i];
			}
			else if (i > 50) {
				// Nodes 51 to 56 climb at X = 0 from Y = -465 to -115, so red ends at (0, -115).
				redNodeX [i] = prevXvel ;
				redNodeY [i] = prevYvel+offseter;
				prevYvel = redNodeY[i];

			}
		}

		// Yellow node i works out to (-x, -90 - y) of red node i, red's path turned half way round
		// (0, -45); e.g. red's (-70, -465) gives yellow's start (70, 375).
		prevXvel = redNodeX [25];
		prevYvel = redNodeY [25];
		for (int i = 0; i < 57; i++) {

			//if path is begining inside
			if (i <= 4) {
				yellowNodeX [i] = prevXvel ;
				yellowNodeY [i] = prevYvel -offseter;
				prevYvel = yellowNodeY [i] ;
			}
			else if (i > 4 && i <= 10) {
				// Only prevXvel is saved here, so nodes 5 to 10 stay at Y = 25 while X goes from
				// 140 to 490.
				yellowNodeX [i] = prevXvel + offseter;
				yellowNodeY [i] = prevYvel - offseter;
				prevXvel = yellowNodeX [i];
			}
			else if (i> 10 && i <= 12) {
				prevYvel = yellowNodeY [i - 1] ;
				yellowNodeX [i] = prevXvel;
				yellowNodeY [i] = prevYvel -offseter;
			}
			else if (i > 12 && i <= 17) {
				prevXvel = yellowNodeX [i - 1] ;
				prevYvel = yellowNodeY [i - 1] ;
				yellowNodeX [i] = prevXvel -offseter;
				yellowNodeY [i] = prevYvel;
			}
			else if (i == 18) {
				prevYvel = yellowNodeY [i - 1] ;
				prevXvel = yellowNodeX [i - 1] ;
				yellowNodeX[i] = prevXvel -offseter;
				yellowNodeY[i] = prevYvel -offseter;
			}
			else if (i > 18 && i <= 23) {
				prevYvel = yellowNodeY [i - 1] ;
				prevXvel = yellowNodeX [i - 1] ;
				yellowNodeX [i] = prevXvel;
				yellowNodeY [i] = prevYvel -offseter;
			}
			else if (i > 23 && i <= 25) {
				prevYvel = yellowNodeY [i - 1] ;
				// Nodes 24 and 25 run left along the bottom row to (0, -535) and (-70, -535).
				yellowNodeX [i] = prevXvel -offseter;
				yellowNodeY [i] = prevYvel;
				prevXvel = yellowNodeX [i];
			}
			else if (i > 25 && i <= 30) {
				yellowNodeX [i] = prevXvel;
				yellowNodeY [i] = prevYvel + offseter;
				prevYvel = yellowNodeY [i];
			}
			else if (i == 31) {
				prevYvel = yellowNodeY [i - 1] ;
				prevXvel = yellowNodeX [i - 1] ;
				yellowNodeX[i] = prevXvel - offseter;
				yellowNodeY[i] = prevYvel + offseter;
				prevXvel = yellowNodeX [i];
			}
			else if (i > 31 && i <= 36) {
				prevYvel = yellowNodeY [i - 1] ;
				prevXvel = yellowNodeX [i - 1] ;
				yellowNodeX [i] = prevXvel -offseter;
				yellowNodeY [i] = prevYvel;
				prevXvel = yellowNodeX [i];
			}
			else if (i > 36 && i <= 38) {
				yellowNodeX [i] = prevXvel;
				yellowNodeY [i] = prevYvel + offseter;
				prevYvel = yellowNodeY [i];
			}
			else if (i > 38 && i <= 43) {
				yellowNodeX [i] = prevXvel + offseter;
				yellowNodeY [i] = prevYvel;
				prevXvel = yellowNodeX [i];
			}
			else if (i == 44) {
				prevYvel = yellowNodeY [i - 1] ;
				prevXvel = yellowNodeX [i - 1] ;
				// Node 44 is the diagonal to (-70, 95).
				yellowNodeX [i] = prevXvel + offseter;
				yellowNodeY [i] = prevYvel + offseter;
				prevXvel = yellowNodeX [i];
			}
			else if (i > 44 && i <= 49) {
				prevYvel = yellowNodeY [i - 1] ;
				prevXvel = yellowNodeX [i - 1] ;
				yellowNodeX [i] = prevXvel;
				yellowNodeY [i] = prevYvel + offseter;
				prevYvel = yellowNodeY [i];
			}
			else if (i == 50) {
				// Node 50 steps right to (0, 445), above yellow's final column.
				yellowNodeX [i] = prevXvel + offseter;
				yellowNodeY [i] = prevYvel;
				prevXvel = yellowNodeX [i];
			}
			else if (i > 50) {
				// Nodes 51 to 56 descend at X = 0 from Y = 375 to 25, so yellow ends at (0, 25).
				yellowNodeX [i] = prevXvel;
				yellowNodeY [i] = prevYvel - offseter;
				prevYvel = yellowNodeY [i];
			}
		}

		// Blue node i works out to red node i with its offset from (0, -45) mapped (dx, dy) to
		// (-dy, dx); e.g. red's start offset (-70, -420) gives blue's start (420, -115).
		prevXvel = redNodeX [38];
		prevYvel = redNodeY [38];
		for (int i = 0; i < 57; i++) {


			//if path is starting inside
			if (i <= 4) {
				blueNodeX [i] = prevXvel -offseter ;
				blueNodeY [i] = prevYvel ;
				prevXvel = blueNodeX [i] ;
			}
			else if (i == 5) {
				// Node 5 is the diagonal to (70, -185); the cursor is not saved, so the next
				// branch reloads it from the previous node.
				blueNodeX [i] = prevXvel - offseter;
				blueNodeY [i] = prevYvel -offseter;
			}
			else if (i > 5 && i <= 10) {
				prevXvel = blueNodeX [i - 1] ;
				prevYvel = blueNodeY [i - 1] ;
				blueNodeX [i] = prevXvel;
				blueNodeY [i] = prevYvel - offseter;
				prevYvel = blueNodeY [i];
			}
			else if (i> 10 && i <= 12) {
				prevYvel = blueNodeY [i - 1];
				// Nodes 11 and 12 run left along the bottom row to (0, -535) and (-70, -535).
				blueNodeX [i] = prevXvel - offseter;
				blueNodeY [i] = prevYvel ;
				prevXvel = blueNodeX [i];
			}
			else if (i > 12 && i <= 17) {
				prevXvel = blueNodeX [i - 1] ;
				prevYvel = blueNodeY [i - 1] ;
				blueNodeX [i] = prevXvel ;
				blueNodeY [i] = prevYvel +offseter;
			}
			else if (i == 18) {
				prevYvel = blueNodeY [i - 1] ;
				prevXvel = blueNodeX [i - 1] ;
				blueNodeX[i] = prevXvel -offseter;
				blueNodeY[i] = prevYvel +offseter;
			}
			else if (i > 18 && i <= 23) {
				prevYvel = blueNodeY [i - 1] ;
				prevXvel = blueNodeX [i - 1] ;
				blueNodeX [i] = prevXvel - offseter;
				blueNodeY [i] = prevYvel ;
			}
			else if (i > 23 && i <= 25) {
				prevXvel = blueNodeX [i - 1] ;
				prevYvel = blueNodeY [i - 1] ;
				blueNodeX [i] = prevXvel ;
				blueNodeY [i] = prevYvel +offseter;
				prevXvel = blueNodeX [i];
			}
			else if (i > 25 && i <= 30) {
				prevXvel = blueNodeX [i - 1] ;
				prevYvel = blueNodeY [i - 1] ;
				blueNodeX [i] = prevXvel +offseter;
				blueNodeY [i] = prevYvel ;
				prevYvel = blueNodeY [i];
			}
			else if (i == 31) {
				prevYvel = blueNodeY [i - 1] ;
				prevXvel = blueNodeX [i - 1] ;
				blueNodeX[i] = prevXvel + offseter;
				blueNodeY[i] = prevYvel + offseter;
				prevXvel = blueNodeX [i];
			}
			else if (i > 31 && i <= 36) {
				prevYvel = blueNodeY [i - 1] ;
				prevXvel = blueNodeX [i - 1] ;
				blueNodeX [i] = prevXvel;
				blueNodeY [i] = prevYvel +offseter;
				prevYvel = blueNodeY [i];
			}
			else if (i > 36 && i <= 38) {
				// Nodes 37 and 38 cross the top row to (0, 445) and (70, 445).
				blueNodeX [i] = prevXvel + offseter;
				blueNodeY [i] = prevYvel ;
				prevXvel = blueNodeX [i];
			}
			else if (i > 38 && i <= 43) {
				blueNodeX [i] = prevXvel ;
				blueNodeY [i] = prevYvel - offseter;
				prevYvel = blueNodeY [i];
			}
			else if (i == 44) {
				prevYvel = blueNodeY [i - 1] ;
				prevXvel = blueNodeX [i - 1] ;
				blueNodeX [i] = prevXvel +offseter;
				blueNodeY [i] = prevYvel -offseter;
				prevXvel = blueNodeX [i];
			}
			else if (i > 44 && i <= 49) {
				prevYvel = blueNodeY [i - 1] ;
				prevXvel = blueNodeX [i - 1] ;
				blueNodeX [i] = prevXvel + offseter;
				blueNodeY [i] = prevYvel ;
				prevYvel = blueNodeY [i];
			}
			else if (i == 50) {
				prevXvel = blueNodeX [i - 1] ;
				blueNodeX [i] = prevXvel;
				// Node 50 turns down to (490, -45).
				blueNodeY [i] = prevYvel -offseter;
				prevYvel = blueNodeY [i];
			}
			else if (i > 50) {
				// Nodes 51 to 56 run left at Y = -45 from X = 420 to 70, so blue ends at (70,
				// -45).
				blueNodeX [i] = prevXvel-offseter;
				blueNodeY [i] = prevYvel ;
				prevXvel = blueNodeX [i];
			}
		}

		// Green node i works out to red node i with its offset from (0, -45) mapped (dx, dy) to
		// (dy, -dx); e.g. green's start is (-420, 25).
		prevXvel = redNodeX [12];
		prevYvel = redNodeY [12];
		for (int i = 0; i < 57; i++) {


			//if path is starting inside
			if (i <= 4) {
				greenNodeX [i] = prevXvel +offseter ;
				greenNodeY [i] = prevYvel ;
				prevXvel = greenNodeX [i] ;
			}
			else if (i == 5) {
				// Node 5 is the diagonal to (-70, 95), after which nodes 6 to 10 rise to Y = 445.
				greenNodeX [i] = prevXvel + offseter;
				greenNodeY [i] = prevYvel +offseter;
			}
			else if (i > 5 && i <= 10) {
				prevXvel = greenNodeX [i - 1] ;
				prevYvel = greenNodeY [i - 1] ;
				greenNodeX [i] = prevXvel;
				greenNodeY [i] = prevYvel + offseter;
				prevYvel = greenNodeY [i];
			}
			else if (i> 10 && i <= 12) {
				prevYvel = greenNodeY [i - 1] ;
				// Nodes 11 and 12 cross the top row to (0, 445) and (70, 445).
				greenNodeX [i] = prevXvel + offseter;
				greenNodeY [i] = prevYvel ;
				prevXvel = greenNodeX [i]; 
			}
			else if (i > 12 && i <= 17) {
				prevXvel = greenNodeX [i - 1] ;
				prevYvel = greenNodeY [i - 1] ;
				greenNodeX [i] = prevXvel ;
				greenNodeY [i] = prevYvel - offseter;
			}
			else if (i == 18) {
				prevYvel = greenNodeY [i - 1] ;
				prevXvel = greenNodeX [i - 1] ;
				greenNodeX[i] = prevXvel + offseter;
				greenNodeY[i] = prevYvel -offseter;
			}
			else if (i > 18 && i <= 23) {
				prevYvel = greenNodeY [i - 1] ;
				prevXvel = greenNodeX [i - 1] ;
				greenNodeX [i] = prevXvel + offseter;
				greenNodeY [i] = prevYvel ;
			}
			else if (i > 23 && i <= 25) {
				prevXvel = greenNodeX [i - 1] ;
				prevYvel = greenNodeY [i - 1] ;
				greenNodeX [i] = prevXvel ;
				greenNodeY [i] = prevYvel -offseter;
				prevXvel = greenNodeX [i];
			}
			else if (i > 25 && i <= 30) {
				prevXvel = greenNodeX [i - 1] ;
				prevYvel = greenNodeY [i - 1] ;
				greenNodeX [i] = prevXvel -offseter;
				greenNodeY [i] = prevYvel ;
				prevYvel = greenNodeY [i];
			}
			else if (i == 31) {
				prevYvel = greenNodeY [i - 1] ;
				prevXvel = greenNodeX [i - 1] ;
				greenNodeX[i] = prevXvel - offseter;
				greenNodeY[i] = prevYvel - offseter;
				prevXvel = greenNodeX [i];
			}
			else if (i > 31 && i <= 36) {
				prevYvel = greenNodeY [i - 1] ;
				prevXvel = greenNodeX [i - 1] ;
				greenNodeX [i] = prevXvel;
				greenNodeY [i] = prevYvel - offseter;
				prevYvel = greenNodeY [i];
			}
			else if (i > 36 && i <= 38) {
				// Nodes 37 and 38 run left along the bottom row to (0, -535) and (-70, -535).
				greenNodeX [i] = prevXvel - offseter;
				greenNodeY [i] = prevYvel ;
				prevXvel = greenNodeX [i];
			}
			else if (i > 38 && i <= 43) {
				greenNodeX [i] = prevXvel ;
				greenNodeY [i] = prevYvel + offseter;
				prevYvel = greenNodeY [i];
			}
			else if (i == 44) {
				prevYvel = greenNodeY [i - 1] ;
				prevXvel = greenNodeX [i - 1] ;
				greenNodeX [i] = prevXvel -offseter;
				greenNodeY [i] = prevYvel +offseter;
				prevXvel = greenNodeX [i];
			}
			else if (i > 44 && i <= 49) {
				prevYvel = greenNodeY [i - 1] ;
				prevXvel = greenNodeX [i - 1] ;
				greenNodeX [i] = prevXvel - offseter;
				greenNodeY [i] = prevYvel ;
				prevYvel = greenNodeY [i];
			}
			else if (i == 50) {
				prevXvel = greenNodeX [i - 1] ;
				greenNodeX [i] = prevXvel;
				// Node 50 turns up to (-490, -45).
				greenNodeY [i] = prevYvel +offseter;
				prevYvel = greenNodeY [i];
			}
			else if (i > 50) {
				// Nodes 51 to 56 run right at Y = -45 from X = -420 to -70, so green ends at (-70,
				// -45).
				greenNodeX [i] = prevXvel+ offseter;
				greenNodeY [i] = prevYvel ;
				prevXvel = greenNodeX [i];
			}
		}
	}






}
