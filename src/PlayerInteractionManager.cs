/*
 * Casts a ray from the eye anchor each frame against the Interactables layer and tracks the
 * Interactable it hits within InteractionRange. It shows that object's tip and hides the tip of
 * the one it replaces. TryInteract forwards to whatever is currently targeted.
 */
using UnityEngine;

public class PlayerInteractionManager : MonoBehaviour {

    public Transform CenterEyeAnchor;
    public float InteractionRange = 1;

    public GameObject Item;

    private LayerMask affectedLayer;
    private Interactable currentInteractable;


	void Awake () {
        affectedLayer = LayerMask.GetMask(new string[]{"Interactables"});
	}
	
	void Update () {
        RaycastHit hit;
        if (Physics.Raycast(CenterEyeAnchor.position, CenterEyeAnchor.forward, out hit, InteractionRange, affectedLayer.value))
        {
            var interactable = hit.transform.GetComponent(typeof(Interactable)) as Interactable;
            if (interactable != null)
            {
                // Moving straight from one target to another hides the old tip before the new one
                // is shown.
                if ((currentInteractable != null) && (currentInteractable != interactable))
                {
                    currentInteractable.HideTip(this);
                }
                currentInteractable = interactable;
                // ShowTip is called every frame the target stays in view, not just once.
                interactable.ShowTip(this);
            }
            else if (currentInteractable)
            {
                // A hit on the layer without an Interactable component clears the target, as a
                // miss does.
                currentInteractable.HideTip(this);
                currentInteractable = null;
            }
        }
        else if (currentInteractable)
        {
            currentInteractable.HideTip(this);
            currentInteractable = null;
        }
        
       
	}

    public void TryInteract()
    {
        // Unity objects test false when null or destroyed, so nothing happens without a target.
        if (currentInteractable)
        {
            currentInteractable.Interact(this);
        }
    }
}
