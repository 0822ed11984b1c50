/*
 * Contract for an object that hands out its IGame instance.
 */
using UnityEngine;

public interface IGameController {

	IGame getGame();
}
