using UnityEngine;
using System.Collections;

/// <summary>
/// Once the player inside the trigger has looked at the head for Wait seconds, it plays a sound and
/// enables the look-at script.
/// </summary>
public class StatueScare : MonoBehaviour {

    public Transform Player;
    private Transform CenterEyeAnchor;
    public Transform StatueHead;
    public MonoBehaviour LookAtScript;
    
    [Range(0, 90)]
    public float Angle = 45.0f;
    public float Wait = 2.0f;
    private bool inTrigger = false;
    private bool countdown = false;
    
    void Start()
    {
        // The head stays still until the scare fires.
        LookAtScript.enabled = false;
        CenterEyeAnchor = GameObject.Find("Camera").transform;
    }

	void Update () {
	    if (inTrigger && CheckLookDirection())
        {
            // The countdown flag keeps one timer from being restarted every frame.
            if (! countdown) StartCoroutine("startCountdown"); 
        }
        else if (countdown)
        {
            // Looking away or leaving cancels the timer, so the Wait seconds must be continuous.
            StopCoroutine("startCountdown");
            countdown = false;
        }
	}

    void OnTriggerEnter(Collider collider)
    {
        if (collider.transform == Player)
        {
            inTrigger = true;
        }
    }

    void OnTriggerExit(Collider collider)
    {
        if (collider.transform == Player)
        {
            inTrigger = false;
        }
    }

    IEnumerator startCountdown()
    {
        countdown = true;
        yield return new WaitForSeconds(Wait);
        countdown = false;
        execute();
        yield return null;
    }

    void execute()
    {
        (StatueHead.GetComponent(typeof(AudioSource)) as AudioSource).Play();
        LookAtScript.enabled = true;
        // Removing this component makes the scare fire once.
        Destroy(this);
    }

    private bool CheckLookDirection()
    {
        var a = CenterEyeAnchor.forward;
        var b = StatueHead.position - CenterEyeAnchor.position;
        // Counts as looking when the head is within Angle degrees of the view direction.
        return (Mathf.Abs(Vector3.Angle(a, b)) < Angle);
    }


}
