/*
 * Menu button that loads the scene named in its SceneName field.
 */
using UnityEngine;

public class LevelButton : MenuButton
{
    public string SceneName = string.Empty;

    public override void Click()
    {
        Loader.Load(SceneName);
    }
}
