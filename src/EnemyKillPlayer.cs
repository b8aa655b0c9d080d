/*
 * Stages a kill when the attacking enemy comes within KillDistance of the target. It halts the
 * agent, removes the EnemyAI component, snaps the enemy in front of the target facing it, and
 * plays the attack animation and sounds. It then reloads the current level after 1.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class EnemyKillPlayer : MonoBehaviour
{
		public FadeAndLoad LoadScript;
		public Transform Target;
		public AudioSource AttackAudioSource;
		public AudioSource KillAudioSource;
		public float KillDistance = 1.5f;

		private EnemyAI enemy;
		private Transform enemyTransform;
		private NavMeshAgent agent;
		private Animator animator;

		private bool killed = false;
	
		void Start ()
		{
				enemy = (EnemyAI)GetComponent (typeof(EnemyAI));
				enemyTransform = transform;
				agent = (NavMeshAgent)GetComponent (typeof(NavMeshAgent));
				animator = (Animator)GetComponent (typeof(Animator));
		}

		void Update ()
		{
				// The killed flag makes the kill run only once.
				if (!killed) {
						float distance = (enemyTransform.position - Target.position).magnitude;
						if (enemy.Attacking && distance < KillDistance) {
								Kill ();
						}
				}
		}

		private void Kill ()
		{
				// Forces the flashlight on with ample power before EnemyAI is removed.
				enemy.flashlightSwitch.On = true;
				enemy.flashlightAcumulator.Power = 999.0f;
				killed = true;
				GameObject.Find ("Controller").SetActive (false);
				agent.Stop ();
				agent.ResetPath ();
				agent.velocity = Vector3.zero;
				// Removing EnemyAI stops its Update and its coroutines from moving the agent
				// again.
				Destroy (enemy);
				// This is the horizontal direction from enemy to target; the enemy is placed 0.8
				// units back along it, at its original height.
				Vector3 directionVector = Vector3.ProjectOnPlane (Target.position - enemyTransform.position, enemyTransform.up);
				
				float height = enemyTransform.position.y;		
				enemyTransform.position = Target.position - directionVector.normalized * 0.8f;
				enemyTransform.Translate(0, height - enemyTransform.position.y, 0);
				enemyTransform.rotation = Quaternion.LookRotation (directionVector, enemyTransform.up);
				
				animator.SetBool ("Attack", true);
				KillAudioSource.Play ();
				AttackAudioSource.pitch *= 1.3f;
				Target.rotation = Quaternion.LookRotation (-directionVector, Target.up);
				
				StartCoroutine (FadeScreenAndRestart ());
		}

		IEnumerator FadeScreenAndRestart ()
		{
				yield return new WaitForSeconds (1.2f);
				LoadScript.Load (Application.loadedLevelName);
		}
}
