/*
 * Plays the scream at full volume on OnAttack, which EnemyAI sends by BroadcastMessage. After
 * OnStopAttack, the volume fades by 0.3 per second, about 3.3 seconds from full.
 */
using UnityEngine;

public class EnemyAttackAudio : MonoBehaviour
{
		private bool attacking;
		private AudioSource AttackScreamAudio;
	
		void Awake ()
		{
				AttackScreamAudio = GetComponent (typeof(AudioSource)) as AudioSource;
		}

		public void OnAttack ()
		{
				attacking = true;
				AttackScreamAudio.volume = 1.0f;
				AttackScreamAudio.Play ();
		}
	
		public void OnStopAttack ()
		{
				attacking = false;
		}
	
		void Update ()
		{
				if (!attacking && AttackScreamAudio.isPlaying && AttackScreamAudio.volume > 0.0f) {
						AttackScreamAudio.volume -= Time.deltaTime * 0.3f;
				}
		}
}
