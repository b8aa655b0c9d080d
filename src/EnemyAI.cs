/*
 * Drives a NavMeshAgent enemy that either patrols a ring of waypoints or chases a target. Start
 * places it at the waypoint farthest from the target. Each Update checks line of sight: seeing the
 * target starts AttackTarget, and losing it starts StopAttacking. Reaching a patrol point restarts
 * GoToNextWaypoint. Coroutines are started by name so they can be stopped by name, and the
 * flashlight state changes the sight ranges.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyAI : MonoBehaviour
{
		private NavMeshAgent agent;
		public Transform Target;
		public FlashlightSwitch flashlightSwitch;
		public FlashlightAcumulator flashlightAcumulator;
	
		private Animator animator;
		private bool attack;
		private bool stopping;
		private AudioSource AwakeScreamAudio;
		[Range(0.0f, 180.0f)]
		public float Angle = 90.0f;
		[Range(0.0f, 20.0f)]
		public float NightRange = 5.0f;
		[Range(0.0f, 20.0f)]
		public float DayRange = 10.0f;
		[Range(0.0f, 2.0f)]
		public float WalkingVelocity = 0.8f;
		[Range(2.0f, 5.0f)]
		public float RunningVelocity = 2.4f;
		public List<Transform> Waypoints = new List<Transform> ();
	
		/// <summary>
		/// Stays -1 until ActivateEnemy picks the starting waypoint.
		/// </summary>
		private int currentWaypointIndex = -1;
	
		void Awake ()
		{
				agent = GetComponent (typeof(NavMeshAgent)) as NavMeshAgent;
				animator = GetComponent (typeof(Animator)) as Animator;
				AwakeScreamAudio = GameObject.Find ("AwakeScreamAudio").GetComponent (typeof(AudioSource)) as AudioSource;
		}
	
		void Start ()
		{
				ActivateEnemy ();
		}
	
		private float Velocity {
				get {
						return agent.speed;
				}
				set {
						agent.speed = value;
				}
		}
	
		void ActivateEnemy ()
		{
				AwakeScreamAudio.Play ();
			
				int farthestWaypointIndex = -1;
				float distanceToTargetWaypoint = 0;
				Transform farthestWaypoint = null;
			
				for (int i = 0; i < Waypoints.Count; i++) {
						Transform waypoint = Waypoints [i];
					
						float currentDistanceToTarget = Vector3.Distance (waypoint.position, Target.position);
						// The best distance starts at 0, so the first waypoint at a positive
						// distance wins, then any waypoint farther than it.
						if (currentDistanceToTarget > distanceToTargetWaypoint) {
								farthestWaypointIndex = i;
								distanceToTargetWaypoint = currentDistanceToTarget;
								farthestWaypoint = waypoint;
						}
				}
				transform.position = farthestWaypoint.position;
				currentWaypointIndex = farthestWaypointIndex;
				StopCoroutine ("GoToNextWaypoint");
				StartCoroutine ("GoToNextWaypoint");
		}
	
		IEnumerator GoToNextWaypoint ()
		{
				//50% of chance of turning right
				if (Random.Range (0.0f, 1.0f) < 0.5f) {
						// Steps one waypoint either way around the list, wrapping; with 4
						// waypoints, index 0 moves to 1 or to 3.
						currentWaypointIndex = (currentWaypointIndex + 1) % Waypoints.Count;
				} else {
						currentWaypointIndex = (currentWaypointIndex - 1 + Waypoints.Count) % Waypoints.Count;
				}
			
				agent.SetDestination (Waypoints [currentWaypointIndex].position);
				// Holds still for 3 seconds before walking toward the new destination.
				Velocity = 0.0f;
				yield return new WaitForSeconds (3.0f);
				Velocity = WalkingVelocity;
				yield return null;
		}
	
		IEnumerator AttackTarget ()
		{
				BroadcastMessage ("OnAttack");
				Velocity = RunningVelocity;
				attack = true;
				// Re-aims at the target's current position every half second until StopAttacking
				// clears attack.
				while (attack) {
						agent.SetDestination (Target.position);
						yield return new WaitForSeconds (0.5f);
				}
				yield return null;
		}
	
		IEnumerator StopAttacking ()
		{
				stopping = true;
				// A 2-second grace period; Update stops this coroutine if the target is seen
				// again, so the chase continues.
				yield return new WaitForSeconds (2.0f);
				BroadcastMessage ("OnStopAttack");
					
				attack = false;
				stopping = false;
				Velocity = WalkingVelocity;
				yield return null;
		}
	
		void Update ()
		{
				animator.SetFloat ("Velocity", agent.velocity.magnitude);
				// The patrol only advances while not attacking.
				if (!attack && CheckIfReachedWaypoint ()) {
						StopCoroutine ("GoToNextWaypoint");
						StartCoroutine ("GoToNextWaypoint");
				}
				if (CheckTargetVisibility ()) {
						StopCoroutine ("StopAttacking");
						stopping = false;
						if (!attack) {
								StopCoroutine ("AttackTarget");
								StartCoroutine ("AttackTarget");
						}
				} else {
						// The stopping flag keeps a second StopAttacking from starting each frame
						// while one is already waiting.
						if (attack && !stopping) {
								StartCoroutine ("StopAttacking");
						}
				}
		}
	
		bool CheckIfReachedWaypoint ()
		{
				if (!agent.pathPending) {
						if (agent.remainingDistance <= agent.stoppingDistance) {
								// Counts as arrived when within stopping distance and either no
								// path remains or the agent has halted.
								if (!agent.hasPath || agent.velocity.sqrMagnitude == 0.0f) {
										return true;
								}
						}
				}
				return false;
		}
	
		bool CheckTargetVisibility ()
		{
				Vector3 destination = Target.position;
				Vector3 origin = transform.position;
				float distance = Vector3.Distance (destination, origin);
			
				if (distance < FrontRange) {
					
						Vector3 direction = Vector3.Normalize (destination - origin);
						// Vector3.Angle returns 0 to 180, so an Angle of 90 accepts anything in
						// front of the enemy.
						float angleToTarget = Mathf.Abs (Vector3.Angle (direction, transform.forward));
					
						// BackRange lets a close target be seen from behind.
						if (angleToTarget < Angle || distance < BackRange) {
							
								//find if there is obstacle blocking the view
								RaycastHit hit;			
								if (Physics.Raycast (origin, direction, out hit, FrontRange)) {
									
										// A hit only counts if the first thing struck is the
										// target's PlayerEnemyCollider child, so walls block
										// sight.
										if (hit.transform != null && hit.transform == Target.Find ("PlayerEnemyCollider")) {
												return true;
										}
								}
						}
				}
				return false;
		}
	
		float FrontRange {
				get {
						// With a powered flashlight on, front sight reaches DayRange and rear
						// sight NightRange; otherwise front sight is NightRange and rear sight is
						// zero.
						if (flashlightSwitch.On && flashlightAcumulator.Power > 0.0f)
								return DayRange;
						return NightRange;
				}
		}
	
		float BackRange {
				get {
						if (flashlightSwitch.On && flashlightAcumulator.Power > 0.0f)
								return NightRange;
						return 0.0f;
				}
		}
	
		public bool Attacking {
				get {
						return attack;
				}
		}
}
