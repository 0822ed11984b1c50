/*
 * Contract for a game object that can be paused and resumed.
 */
using UnityEngine;

public interface IGame {

	void pauseGame();

	void resumeGame ();
}
