/*
 * Clicking this menu button quits the application.
 */
using UnityEngine;

public class ExitButton : MenuButton
{
    public override void Click()
    {
        Application.Quit();
    }
}
