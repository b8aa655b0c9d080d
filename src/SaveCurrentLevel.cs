/*
 * Stores this scene's levelID as the saved current level on start.
 */
using UnityEngine;

public class SaveCurrentLevel : MonoBehaviour {

    public int levelID = -1;

    void Start()
    {
        Gamestate.CurrentLevel = levelID; 
    }
}
