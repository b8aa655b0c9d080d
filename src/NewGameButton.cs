/*
 * Menu button that starts a new game by loading level1.
 */
using UnityEngine;

public class NewGameButton : MenuButton
{
    public override void Click()
    {
        Loader.Load("level1");
    }
}
