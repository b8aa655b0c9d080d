/*
 * Keeps the assigned enemy hidden from Awake until RuneCollected has been called RunesToActivate
 * times, then shows it and removes itself.
 */
using UnityEngine;

public class ActivateEnemy : MonoBehaviour
{
		public EnemyAI Enemy;
		public int RunesToActivate = 1;
		
		private int numActiveRunes;
		
		void Awake ()
		{
			Enemy.gameObject.SetActive (false);
		}
	
		void RuneCollected ()
		{
				numActiveRunes++;
				if (numActiveRunes >= RunesToActivate) {
						if (!Enemy.gameObject.activeSelf) {
								Enemy.gameObject.SetActive (true);
						}
						Destroy (this);
				}
		}
}
