/*
 * Holds one player's profile values and pawn objects, and builds the 57-node board path for that
 * player's corner of the board. generatePath first walks a fixed route for the left-bottom corner
 * using a running x/y cursor. It then builds the other three routes by starting similar walks from
 * points on that first route. Finally it copies the route that matches positionStatus into
 * nodeX/nodeY, so positionStatus has to be set before the call. Start and Update are empty, so
 * nothing in this class runs on its own each frame.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	public string playerName;
	public int xp, numCoins;
	public string picId;
	
	public GameObject[] pawnsObj;
	private Color playerColor;
	private int[] pawnsObjCounter = new int[ 4 ];
	private bool[] pawnsHighlightOn = new bool[ 4 ];
	private bool myTurn, isAi, isMultiplayer;
	/// <summary>
	/// World x coordinates of this player's path, indexed 0 to 56 along the route; nodeY holds the
	/// matching y values. generatePath replaces both arrays on each call.
	/// </summary>
	private float[] nodeX;
	private float[] nodeY;
	/// <summary>
	/// Chooses which of the four computed routes generatePath keeps; any value other than the four
	/// it checks leaves nodeX/nodeY allocated but filled with zeros.
	/// </summary>
	private GameSettings.PositionStatus positionStatus;
	
	 void Start () {
	}

	void Update () {

	}


	/// <summary>
	/// Computes all four corner routes into local arrays, each from a cursor that is moved by ±i
	/// per node, then keeps only the one named by positionStatus. The left-bottom route is built
	/// first because the other three take their starting points from it.
	/// </summary>
	void generatePath(){

		// i is the length of one step between squares; j and k are the running x and y cursor.
		// They start one step below node 0, so the first step puts node 0 at about (-0.7, -2.96).
		float i = 0.7f;
		float j = -0.7f;
		float k = -3.66f;

		// Scratch routes for the four corners, 57 nodes each. All four are built on every call,
		// even though only one is copied out.
		float[] blb_xCoordinate = new float[ 57 ];
		float[] blb_yCoordinate = new float[ 57 ];
		float[] lt_xCoordinate = new float[ 57 ];
		float[] lt_yCoordinate = new float[ 57 ];
		float[] rb_xCoordinate = new float[ 57 ];
		float[] rb_yCoordinate = new float[ 57 ];
		float[] rt_xCoordinate = new float[ 57 ];
		float[] rt_yCoordinate = new float[ 57 ];

		// Left-bottom route: nodes 0–4 climb x = -0.7 to y ≈ -0.16, 5–10 run left to x ≈ -4.9,
		// 11–12 rise, 13–17 run right, 18–23 climb to y ≈ 6.14, 24–25 cross the top, 26–30
		// descend, 31–36 run right, 37–38 drop, 39–43 run left, 44–49 descend to y ≈ -3.66, and
		// 50–56 climb x = 0 back up to y ≈ 0.54.
		for (int n = 0; n < 57; n++) {//generating co-ordinates

			if( n <= 4 ){

				blb_xCoordinate[ n ] = j;
				blb_yCoordinate[ n ] = k + i;

				k = blb_yCoordinate[ n ];

			}else if( n > 4 && n <= 10 ){

				blb_xCoordinate[ n ] = j - i;
				blb_yCoordinate[ n ] = k + i;

				j = blb_xCoordinate[ n ];

			}else if( n > 10 && n <= 12 ){
				
				// k is reloaded from the previous node before i is added, so nodes 11 and 12 each
				// rise one step, to about 1.24 and 1.94.
				k = blb_yCoordinate[ n - 1 ];

				blb_xCoordinate[ n ] = j;
				blb_yCoordinate[ n ] = k + i;

			}else if( n > 12 && n <= 17 ){

				// Only j is reloaded here; k still holds node 11's y. As a result k + i keeps
				// every node from 13 to 17 on node 12's row (≈ 1.94) while x moves right.
				j = blb_xCoordinate[ n - 1 ];

				blb_xCoordinate[ n ] = j + i;
				blb_yCoordinate[ n ] = k + i;

			}else if( n == 18 ){

				// Node 18 is a diagonal step to about (-0.7, 2.64), which turns the route from the
				// horizontal run into the upward column of nodes 19–23.
				k = blb_yCoordinate[ n - 1 ];
				j = blb_xCoordinate[ n - 1 ];

				blb_xCoordinate[ n ] = j + i;
				blb_yCoordinate[ n ] = k + i;

			}else if( n > 18 && n <= 23 ){

				k = blb_yCoordinate[ n - 1 ];
				j = blb_xCoordinate[ n - 1 ];

				blb_xCoordinate[ n ] = j;
				blb_yCoordinate[ n ] = k + i;

			}else if( n > 23 && n <= 25 ){

				// Nodes 24 and 25 keep y ≈ 6.14 and move x to 0 and then 0.7; node 25 later
				// becomes the starting point of the right-top route.
				k = blb_yCoordinate[ n - 1 ];

				blb_xCoordinate[ n ] = j + i;
				blb_yCoordinate[ n ] = k;

				j = blb_xCoordinate[ n ];

			}else if( n > 25 && n <= 30 ){
				
				// Here the cursor is written back after each node, so y drops one step per node
				// and node 30 ends at about 2.64.
				blb_xCoordinate[ n ] = j;
				blb_yCoordinate[ n ] = k - i;

				k = blb_yCoordinate[ n ];

			}else if( n == 31 ){

				k = blb_yCoordinate[ n - 1 ];
				j = blb_xCoordinate[ n - 1 ];

				blb_xCoordinate[ n ] = j + i;
				blb_yCoordinate[ n ] = k - i;

				j = blb_xCoordinate[ n ];

			}else if( n > 31 && n <= 36 ){

				k = blb_yCoordinate[ n - 1 ];
				j = blb_xCoordinate[ n - 1 ];

				blb_xCoordinate[ n ] = j + i;
				blb_yCoordinate[ n ] = k;

				j = blb_xCoordinate[ n ];

			}else if( n > 36 && n <= 38 ){
				
				blb_xCoordinate[ n ] = j;
				blb_yCoordinate[ n ] = k - i;

				k = blb_yCoordinate[ n ];

			}else if( n > 38 && n <= 43 ){
				
				blb_xCoordinate[ n ] = j - i;
				blb_yCoordinate[ n ] = k;

				j = blb_xCoordinate[ n ];

			}else if( n == 44 ){

				k = blb_yCoordinate[ n - 1 ];
				j = blb_xCoordinate[ n - 1 ];

				blb_xCoordinate[ n ] = j - i;
				blb_yCoordinate[ n ] = k - i;

				j = blb_xCoordinate[ n ];

			}else if( n > 44 && n <= 49 ){
				
				k = blb_yCoordinate[ n - 1 ];
				j = blb_xCoordinate[ n - 1 ];

				blb_xCoordinate[ n ] = j;
				blb_yCoordinate[ n ] = k - i;

				k = blb_yCoordinate[ n ];

			}else if( n == 50 ){

				// Node 50 moves one step sideways to x = 0. From there nodes 51–56 climb that
				// column, from y ≈ -2.96 up to about 0.54.
				blb_xCoordinate[ n ] = j - i;
				blb_yCoordinate[ n ] = k;
				j=blb_xCoordinate[ n ];

			}else if( n > 50 ){

				blb_xCoordinate[ n ] = j;
				blb_yCoordinate[ n ] = k + i;
				k = blb_yCoordinate[ n ];

			}

		}

		// The right-top route starts at left-bottom node 25, (0.7, 6.14). It repeats the
		// left-bottom step pattern with every step negated, which turns the whole route half a
		// turn about (0, 1.24). As a result its nodes 0–4 land on left-bottom nodes 26–30.
		j = blb_xCoordinate[ 25 ];
		k = blb_yCoordinate[ 25 ];


		for (int n = 0; n < 57; n++) {

			if( n <= 4 ){
				
				rt_xCoordinate[ n ] = j;
				rt_yCoordinate[ n ] = k - i;
				
				k = rt_yCoordinate[ n ];

			}else if( n > 4 && n <= 10 ){
				
				rt_xCoordinate[ n ] = j + i;
				rt_yCoordinate[ n ] = k - i;

				j = rt_xCoordinate[ n ];

			}else if( n > 10 && n <= 12 ){

				k = rt_yCoordinate[ n - 1 ];

				rt_xCoordinate[ n ] = j;
				rt_yCoordinate[ n ] = k - i;

			}else if( n > 12 && n <= 17 ){

				j = rt_xCoordinate[ n - 1 ];
				k = rt_yCoordinate[ n - 1 ];

				rt_xCoordinate[ n ] = j - i;
				rt_yCoordinate[ n ] = k;

			}else if( n == 18 ){

				k = rt_yCoordinate[ n - 1 ];
				j = rt_xCoordinate[ n - 1 ];

				rt_xCoordinate[ n ] = j - i;
				rt_yCoordinate[ n ] = k - i;

			}else if( n > 18 && n <= 23 ){

				k = rt_yCoordinate[ n - 1 ];
				j = rt_xCoordinate[ n - 1 ];

				rt_xCoordinate[ n ] = j;
				rt_yCoordinate[ n ] = k - i;

			}else if( n > 23 && n <= 25 ){

				k = rt_yCoordinate[ n - 1 ];

				rt_xCoordinate[ n ] = j - i;
				rt_yCoordinate[ n ] = k;

				j = rt_xCoordinate[ n ];

			}else if( n > 25 && n <= 30 ){
				
				rt_xCoordinate[ n ] = j;
				rt_yCoordinate[ n ] = k + i;

				k = rt_yCoordinate[ n ];

			}else if( n == 31 ){

				k = rt_yCoordinate[ n - 1 ];
				j = rt_xCoordinate[ n - 1 ];

				rt_xCoordinate[ n ] = j - i;
				rt_yCoordinate[ n ] = k + i;

				j = rt_xCoordinate[ n ];

			}else if( n > 31 && n <= 36 ){

				k = rt_yCoordinate[ n - 1 ];
				j = rt_xCoordinate[ n - 1 ];

				rt_xCoordinate[ n ] = j - i;
				rt_yCoordinate[ n ] = k;

				j = rt_xCoordinate[ n ];

			}else if( n > 36 && n <= 38 ){
				
				rt_xCoordinate[ n ] = j;
				rt_yCoordinate[ n ] = k + i;

				k = rt_yCoordinate[ n ];

			}else if( n > 38 && n <= 43 ){
				
				rt_xCoordinate[ n ] = j + i;
				rt_yCoordinate[ n ] = k;

				j = rt_xCoordinate[ n ];

			}else if( n == 44 ){

				k = rt_yCoordinate[ n - 1 ];
				j = rt_xCoordinate[ n - 1 ];

				rt_xCoordinate[ n ] = j + i;
				rt_yCoordinate[ n ] = k + i;

				j = rt_xCoordinate[ n ];

			}else if( n > 44 && n <= 49 ){
				
				k = rt_yCoordinate[ n - 1 ];
				j = rt_xCoordinate[ n - 1 ];

				rt_xCoordinate[ n ] = j;
				rt_yCoordinate[ n ] = k + i;

				k = rt_yCoordinate[ n ];

			}else if( n == 50 ){

				rt_xCoordinate[ n ] = j + i;
				rt_yCoordinate[ n ] = k;
				j=rt_xCoordinate[ n ];

			}else if( n > 50 ){

				rt_xCoordinate[ n ] = j;
				rt_yCoordinate[ n ] = k - i;
				k = rt_yCoordinate[ n ];

			}

		}

		// The right-bottom route starts at left-bottom node 38, (4.9, 0.54). Its nodes 0–4 run
		// left along the row of left-bottom nodes 39–43. Node 5 then steps diagonally to (0.7,
		// -0.16), the same point as left-bottom node 44.
		j = blb_xCoordinate[ 38 ];
		k = blb_yCoordinate[ 38 ];


		for (int n = 0; n < 57; n++) {

			if( n <= 4 ){
				
				rb_xCoordinate[ n ] = j - i;
				rb_yCoordinate[ n ] = k;
				
				j = rb_xCoordinate[ n ];

			}else if( n == 5 ){
				
				rb_xCoordinate[ n ] = j - i;
				rb_yCoordinate[ n ] = k - i;
				
			}else if( n > 5 && n <= 10 ){
				
				// Reloading both j and k from the previous node makes nodes 6–10 drop one step
				// each along x = 0.7, ending at y ≈ -3.66.
				j = rb_xCoordinate[ n - 1 ];
				k = rb_yCoordinate[ n - 1 ];
				
				rb_xCoordinate[ n ] = j;
				rb_yCoordinate[ n ] = k - i;
				
				k = rb_yCoordinate[ n ];
				
			}else if( n > 10 && n <= 12 ){

				k = rb_yCoordinate[ n - 1 ];

				rb_xCoordinate[ n ] = j - i;
				rb_yCoordinate[ n ] = k;

				j = rb_xCoordinate[ n ];

			}else if( n > 12 && n <= 17 ){

				// Nodes 13–17 climb x = -0.7 from y ≈ -2.96 to -0.16, the same squares as
				// left-bottom nodes 0–4.
				j = rb_xCoordinate[ n - 1 ];
				k = rb_yCoordinate[ n - 1 ];

				rb_xCoordinate[ n ] = j;
				rb_yCoordinate[ n ] = k + i;

			}else if( n == 18 ){

				k = rb_yCoordinate[ n - 1 ];
				j = rb_xCoordinate[ n - 1 ];

				rb_xCoordinate[ n ] = j - i;
				rb_yCoordinate[ n ] = k + i;

			}else if( n > 18 && n <= 23 ){

				k = rb_yCoordinate[ n - 1 ];
				j = rb_xCoordinate[ n - 1 ];

				rb_xCoordinate[ n ] = j - i;
				rb_yCoordinate[ n ] = k;

			}else if( n > 23 && n <= 25 ){
				
				j = rb_xCoordinate[ n - 1 ];
				k = rb_yCoordinate[ n - 1 ];

				rb_xCoordinate[ n ] = j;
				rb_yCoordinate[ n ] = k + i;

				j = rb_xCoordinate[ n ];

			}else if( n > 25 && n <= 30 ){
				
				j = rb_xCoordinate[ n - 1 ];
				k = rb_yCoordinate[ n - 1 ];

				rb_xCoordinate[ n ] = j + i;
				rb_yCoordinate[ n ] = k;

				k = rb_yCoordinate[ n ];
				
			}else if( n == 31 ){

				k = rb_yCoordinate[ n - 1 ];
				j = rb_xCoordinate[ n - 1 ];

				rb_xCoordinate[ n ] = j + i;
				rb_yCoordinate[ n ] = k + i;

				j = rb_xCoordinate[ n ];
				
			}else if( n > 31 && n <= 36 ){
				
				k = rb_yCoordinate[ n - 1 ];
				j = rb_xCoordinate[ n - 1 ];

				rb_xCoordinate[ n ] = j;
				rb_yCoordinate[ n ] = k + i;

				k = rb_yCoordinate[ n ];
				
			}else if( n > 36 && n <= 38 ){
				
				rb_xCoordinate[ n ] = j + i;
				rb_yCoordinate[ n ] = k;

				j = rb_xCoordinate[ n ];
				
			}else if( n > 38 && n <= 43 ){
				
				rb_xCoordinate[ n ] = j;
				rb_yCoordinate[ n ] = k - i;

				k = rb_yCoordinate[ n ];
				
			}else if( n == 44 ){

				k = rb_yCoordinate[ n - 1 ];
				j = rb_xCoordinate[ n - 1 ];

				rb_xCoordinate[ n ] = j + i;
				rb_yCoordinate[ n ] = k - i;

				j = rb_xCoordinate[ n ];
				
			}else if( n > 44 && n <= 49 ){
				
				k = rb_yCoordinate[ n - 1 ];
				j = rb_xCoordinate[ n - 1 ];

				rb_xCoordinate[ n ] = j + i;
				rb_yCoordinate[ n ] = k;

				k = rb_yCoordinate[ n ];
				
			}else if( n == 50 ){
				
				j = rb_xCoordinate[ n - 1 ];
				
				rb_xCoordinate[ n ] = j;
				rb_yCoordinate[ n ] = k - i;

				k = rb_yCoordinate[ n ];
				
			}else if( n > 50 ){
				
				rb_xCoordinate[ n ] = j - i;
				rb_yCoordinate[ n ] = k;
				
				j = rb_xCoordinate[ n ];
				
			}
			
		}

		// The left-top route starts at left-bottom node 12, (-4.9, 1.94). Its nodes 0–4 run right
		// along the row of left-bottom nodes 13–17, and node 5 steps to (-0.7, 2.64), the same
		// point as left-bottom node 18.
		j = blb_xCoordinate[ 12 ];
		k = blb_yCoordinate[ 12 ];
		
		for (int n = 0; n < 57; n++) {

			if( n <= 4 ){
				
				lt_xCoordinate[ n ] = j + i;
				lt_yCoordinate[ n ] = k;

				j = lt_xCoordinate[ n ];
				
			}else if( n == 5 ){
				
				lt_xCoordinate[ n ] = j + i;
				lt_yCoordinate[ n ] = k + i;
				
			}else if( n > 5 && n <= 10 ){
				
				j = lt_xCoordinate[ n - 1 ];
				k = lt_yCoordinate[ n - 1 ];

				lt_xCoordinate[ n ] = j;
				lt_yCoordinate[ n ] = k + i;

				k = lt_yCoordinate[ n ];
				
			}else if( n > 10 && n <= 12 ){

				k = lt_yCoordinate[ n - 1 ];

				lt_xCoordinate[ n ] = j + i;
				lt_yCoordinate[ n ] = k;

				j = lt_xCoordinate[ n ];

			}else if( n > 12 && n <= 17 ){

				j = lt_xCoordinate[ n - 1 ];
				k = lt_yCoordinate[ n - 1 ];

				lt_xCoordinate[ n ] = j;
				lt_yCoordinate[ n ] = k - i;

			}else if( n == 18 ){

				k = lt_yCoordinate[ n - 1 ];
				j = lt_xCoordinate[ n - 1 ];

				lt_xCoordinate[ n ] = j + i;
				lt_yCoordinate[ n ] = k - i;

			}else if( n > 18 && n <= 23 ){

				k = lt_yCoordinate[ n - 1 ];
				j = lt_xCoordinate[ n - 1 ];

				lt_xCoordinate[ n ] = j + i;
				lt_yCoordinate[ n ] = k;

			}else if( n > 23 && n <= 25 ){
				
				j = lt_xCoordinate[ n - 1 ];
				k = lt_yCoordinate[ n - 1 ];

				lt_xCoordinate[ n ] = j;
				lt_yCoordinate[ n ] = k - i;

				j = lt_xCoordinate[ n ];

			}else if( n > 25 && n <= 30 ){
				
				j = lt_xCoordinate[ n - 1 ];
				k = lt_yCoordinate[ n - 1 ];

				lt_xCoordinate[ n ] = j - i;
				lt_yCoordinate[ n ] = k;

				k = lt_yCoordinate[ n ];
				
			}else if( n == 31 ){

				k = lt_yCoordinate[ n - 1 ];
				j = lt_xCoordinate[ n - 1 ];

				lt_xCoordinate[ n ] = j - i;
				lt_yCoordinate[ n ] = k - i;

				j = lt_xCoordinate[ n ];
				
			}else if( n > 31 && n <= 36 ){
				
				k = lt_yCoordinate[ n - 1 ];
				j = lt_xCoordinate[ n - 1 ];

				lt_xCoordinate[ n ] = j;
				lt_yCoordinate[ n ] = k - i;

				k = lt_yCoordinate[ n ];
				
			}else if( n > 36 && n <= 38 ){
				
				lt_xCoordinate[ n ] = j - i;
				lt_yCoordinate[ n ] = k;

				j = lt_xCoordinate[ n ];
				
			}else if( n > 38 && n <= 43 ){
				
				lt_xCoordinate[ n ] = j;
				lt_yCoordinate[ n ] = k + i;

				k = lt_yCoordinate[ n ];
				
			}else if( n == 44 ){

				k = lt_yCoordinate[ n - 1 ];
				j = lt_xCoordinate[ n - 1 ];

				lt_xCoordinate[ n ] = j - i;
				lt_yCoordinate[ n ] = k + i;

				j = lt_xCoordinate[ n ];
				
			}else if( n > 44 && n <= 49 ){
				
				k = lt_yCoordinate[ n - 1 ];
				j = lt_xCoordinate[ n - 1 ];

				lt_xCoordinate[ n ] = j - i;
				lt_yCoordinate[ n ] = k;

				k = lt_yCoordinate[ n ];
				
			}else if( n == 50 ){
				
				j = lt_xCoordinate[ n - 1 ];
				
				lt_xCoordinate[ n ] = j;
				lt_yCoordinate[ n ] = k + i;

				k = lt_yCoordinate[ n ];
				
			}else if( n > 50 ){
				
				lt_xCoordinate[ n ] = j + i;
				lt_yCoordinate[ n ] = k;
				
				j = lt_xCoordinate[ n ];
				
			}
			
		}


		// Both arrays are allocated before the route is chosen, so they are never null after this
		// method runs, even when no route matches.
		nodeX = new float[ 57 ];
		nodeY = new float[ 57 ];

		if( positionStatus == GameSettings.PositionStatus.LEFT_BOTTOM_POSITION ){
			
			for (int n = 0; n < 57; n++) {
				
				nodeX[ n ] = blb_xCoordinate[ n ];
				nodeY[ n ] = blb_yCoordinate[ n ];
				
			}
			
		}else if( positionStatus == GameSettings.PositionStatus.LEFT_TOP ){
			
			for (int n = 0; n < 57; n++) {
				
				nodeX[ n ] = lt_xCoordinate[ n ];
				nodeY[ n ] = lt_yCoordinate[ n ];
				
			}
			
		}else if( positionStatus == GameSettings.PositionStatus.RIGHT_BOTTOM ){
			
			for (int n = 0; n < 57; n++) {
				
				nodeX[ n ] = rb_xCoordinate[ n ];
				nodeY[ n ] = rb_yCoordinate[ n ];
				
			}
			
		}else if( positionStatus == GameSettings.PositionStatus.RIGHT_TOP ){
			
			for (int n = 0; n < 57; n++) {
				
				nodeX[ n ] = rt_xCoordinate[ n ];
				nodeY[ n ] = rt_yCoordinate[ n ];
				
			}
			
		}else{
			
			Debug.Log("------------------------ERROR : NO NODE DATA DEFINED");
			
		}


	}

}
