using UnityEngine;
using System.Collections;

/// <summary>
/// Moves FakeOpener to Target at 5 units per second, then removes both objects and this script.
/// </summary>
public class OpenDoorScare : MonoBehaviour {

    public Transform FakeOpener;
    public Transform Target;
    public Transform Player;

    void OnTriggerEnter(Collider collider)
    {
        if (collider.transform == Player)
        {
            // The player can enter again before the object is gone and start a second run.
            StartCoroutine("execute");
        }
    }

    IEnumerator execute()
    {
        (GetComponentInChildren(typeof(AudioSource)) as AudioSource).Play();
        Vector3 distanceVector;

        do
        {
            distanceVector = Target.position - FakeOpener.position;
            // Translate moves in local space by default, so this assumes FakeOpener is not
            // rotated.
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
