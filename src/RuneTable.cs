/*
 * Ends a level once PlayerRunes reports a win. It advances Gamestate.CurrentLevel and loads the
 * next scene, going through the rater scene first when RaterController asks for it. When
 * GameCompleted is set, it instead resets the level to 1 and teleports the enemy.
 */
using UnityEngine;

public class RuneTable : Interactable
{
		public FadeAndLoad LoadScript;
		public bool GameCompleted = false;
	
		private TeleportEnemy TeleportEnemyScript;
		private TextMesh tipText;
		
		void Awake()
		{
				TeleportEnemyScript = GetComponent (typeof(TeleportEnemy)) as TeleportEnemy;
				tipText = Tip.GetComponent (typeof(TextMesh)) as TextMesh;
		}
	
		public override void Interact (PlayerInteractionManager player)
		{
				PlayerRunes playerRunes = (PlayerRunes)player.GetComponent (typeof(PlayerRunes));
				if (playerRunes.CheckWin ()) {
						if (GameCompleted) {
								HandleGameCompleted();
						} else {
								Gamestate.CurrentLevel++;
							
								if(RaterController.shouldAskForRater()){
									// Stores the scene that LoadScript would have loaded, then
									// loads the rater scene.
									ScreamRater.IfNoSceneName = LoadScript.SceneName; 
									LoadScript.Load("rater");
								} else {
									LoadScript.Load ();
								}
						}
				}
		}
	
		private void HandleGameCompleted(){
				Gamestate.CurrentLevel = 1;
				LoadScript.ForceSceneName = true;
				TeleportEnemyScript.TeleportAndRotate();
		}
	
		public override void ShowTip (PlayerInteractionManager player)
		{
				PlayerRunes playerRunes = (PlayerRunes)player.GetComponent (typeof(PlayerRunes));
				// Before winning, the tip shows progress, for example COLLECTED RUNES: 2/5.
				tipText.text = playerRunes.CheckWin () ? "CONTINUE JOURNEY" : "COLLECTED RUNES: " + playerRunes.NumCollected + "/" + playerRunes.NumTotal;
				base.ShowTip (player);
		}
}
