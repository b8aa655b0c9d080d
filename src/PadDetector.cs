/*
 * Shows its child objects only while no game controller is connected and hides them once one
 * appears, checking every frame.
 */
using UnityEngine;

public class PadDetector : MonoBehaviour {

    private bool active = false;

	void Start () {
        // Starts hidden with active false, so the first Update shows the children if no pad is
        // found.
        Hide();
	}

	void Update () {
        var controllers = CheckControllers();
        if (controllers && active) Hide();
        else if (!controllers && !active) Show();

	}

    bool CheckControllers()
    {
        var names = Input.GetJoystickNames();
        if (names.Length > 0)
        {
            // An empty name does not count, so entries in the array alone are not enough.
            foreach (var name in names)
                if (name != string.Empty) return true;
        }
        return false;
    }

    void Show()
    {
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(true);
        }
        active = true;
    }

    void Hide()
    {
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(false);
        }
        active = false;
    }
}
