/*
 * Initializes the ad singleton, then goes straight to the loader scene.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour
{
    void Start()
    {
        AdvancedAds.Instance.Init();
        Application.LoadLevel("loader");
    }
}
