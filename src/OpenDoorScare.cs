/*
 * On the player's first entry into the trigger, plays a child sound and slides FakeOpener toward
 * Target at 5 units per second. It then destroys both objects and this component, so it runs only
 * once.
 */
using UnityEngine;
using System.Collections;

public class OpenDoorScare : MonoBehaviour {

    public Transform FakeOpener;
    public Transform Target;
    public Transform Player;

    private bool active = false;

    void OnTriggerEnter(Collider collider)
    {
        if (collider.transform == Player && !active)
        {
            StartCoroutine("execute");
        }
    }

    IEnumerator execute()
    {
        active = true;
        (GetComponentInChildren(typeof(AudioSource)) as AudioSource).Play();
        Vector3 distanceVector;

        do
        {
            distanceVector = Target.position - FakeOpener.position;
            FakeOpener.Translate(distanceVector.normalized * Time.deltaTime * 5.0f);
            yield return new WaitForSeconds(0);
        }
        while (distanceVector.magnitude > 0.1f);

        Destroy(FakeOpener.gameObject);
        Destroy(Target.gameObject);
        Destroy(this);
        yield return null;
    }

}
