/*
 * Moves the scene's EnemyAI to Waypoint with Warp and sets both of its sight ranges to 100.
 */
using UnityEngine;

public class TeleportEnemy : MonoBehaviour
{
		public Transform Waypoint;
	
		public void TeleportAndRotate ()
		{
				EnemyAI enemy = FindObjectOfType (typeof(EnemyAI)) as EnemyAI;
				NavMeshAgent agent = enemy.GetComponent (typeof(NavMeshAgent)) as NavMeshAgent;
				agent.SetDestination (Waypoint.position);
				agent.Warp (Waypoint.position);
				enemy.NightRange = enemy.DayRange = 100.0f;
		}
}
