/*
 * Handles the leaderboard score lookup. On success it logs each returned score, stores its ID in
 * GameSettings.ScoreID and asks App42Manager to edit that score. On app error 3010 it asks
 * App42Manager to create the leaderboard data instead. Both paths first run the base forwarding to
 * the data manager.
 */
using System;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;
using com.shephertz.app42.paas.sdk.csharp.leaderboard;

public class CGetScoreIDCallBack:CShephertzCallBack {
	
	public CGetScoreIDCallBack(){}

	public override void OnException(Exception ex) {

		// The base runs first, so the data manager sees the exception before the 3010 handling
		// below.
		base.OnException(ex);

		Debug.Log (" -Leader board- " + ex);

		App42Exception app42Exception = (App42Exception)ex;
		int appErrorCode = app42Exception.GetAppErrorCode();

		Debug.Log ("CGetScoreIDCallBack error code "+ appErrorCode);

		if(appErrorCode == 3010) { // if the score doc not exist, create it!

			// Fetched on demand because init may not have been called on this callback.
			if(manager==null) {
				manager = App42Manager.Instance;
			}

			if(manager != null) {
				manager.SetLeaderBoardData();
			}

		}
	}

	public override void OnSuccess (object response)
	{
		base.OnSuccess(response);

		Game game = (Game)response;

		Debug.Log (game.GetScoreList().Count + " gameName is " + game.GetName());	
		
		for(int i=0;i<game.GetScoreList().Count;i++)
		{
			Debug.Log ("userName is : "+ game.GetScoreList()[i].GetUserName());
			Debug.Log ("score is : "+ game.GetScoreList()[i].GetValue());
			Debug.Log ("scoreId is : "+ game.GetScoreList()[i].GetScoreId());
			Debug.Log ("json count : "+ game.GetScoreList()[i].GetJsonDocList().Count);

			if(game.GetScoreList()[i].GetJsonDocList().Count == 1)
				Debug.Log ("json doc  is : "+ game.GetScoreList()[i].GetJsonDocList()[0].GetJsonDoc());

			// This is overwritten for each score, so with two scores ScoreID ends as the second
			// score's ID and EditLeaderBoardScore runs twice.
			GameSettings.ScoreID = game.GetScoreList()[i].GetScoreId();

			if(manager==null)
				manager = App42Manager.Instance;
			
			manager.EditLeaderBoardScore();

		}


	}
}
