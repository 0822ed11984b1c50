/*
 * Contract for an object driven by a float time step, plus start, stop and display.
 */
using UnityEngine;

public interface IGameUpdater 
{
	void GameUpdate(float a_fDeltaTime) ;
	void DoStart() ;
	void DoStop() ;
	void Display() ;
}
