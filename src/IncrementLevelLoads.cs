/*
 * Counts each level start in the saved counter that the rating prompt checks.
 */
using UnityEngine;

public class IncrementLevelLoads : MonoBehaviour {

	void Start () {
        Gamestate.NumLevelLoads++;
	}
}
