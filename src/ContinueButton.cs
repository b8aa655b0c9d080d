/*
 * Menu button that resumes play by loading the level number read when it starts.
 */
using UnityEngine;

public class ContinueButton : MenuButton
{
	private int currentLevel;

	// Use this for initialization
	void Start () 
	{
		currentLevel = Gamestate.CurrentLevel;

		// It hides itself at level 1 or below.
		if (currentLevel <= 1)
		{
			gameObject.SetActive(false);
		}
	}

	public override void Click ()
	{
		Loader.Load("level" + currentLevel);
	}
}
