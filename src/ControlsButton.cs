/*
 * Menu button that fades out and loads the scene named instruction.
 */
using UnityEngine;

public class ControlsButton : MenuButton
{
    public override void Click()
    {
        Loader.Load("instruction");
    }
}
