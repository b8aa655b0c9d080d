/*
 * Base for menu buttons; it finds the scene's FadeAndLoad in Awake for the Click overrides to use.
 */
using UnityEngine;

public abstract class MenuButton : MonoBehaviour
{
    protected FadeAndLoad Loader;

    void Awake()
    {
        Loader = FindObjectOfType(typeof(FadeAndLoad)) as FadeAndLoad;
    }

    public abstract void Click();
}
