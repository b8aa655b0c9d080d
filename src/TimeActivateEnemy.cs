using UnityEngine;

public class TimeActivateEnemy : MonoBehaviour {
	public EnemyAI Enemy;
	public float Delay = 120.0f;
	
	private float startTime;
	// Use this for initialization
	void Start () {
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// Wakes the enemy after Delay seconds. A rune collected first removes this timer instead.
		if (Time.time - startTime > Delay) {
			if (!Enemy.gameObject.activeSelf) {
				Enemy.gameObject.SetActive (true);				
			}
			Destroy (this);
		}
	}
	
	void RuneCollected(){
		Destroy(this);
	}
}
