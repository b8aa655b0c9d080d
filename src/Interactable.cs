/*
 * Base class for interactive objects: it shows or hides the Tip object on request, and each
 * subclass defines Interact.
 */
using UnityEngine;

public abstract class Interactable : MonoBehaviour {
	
	public GameObject Tip;
	
	public virtual void ShowTip(PlayerInteractionManager player){
		if(!Tip.activeSelf){
			Tip.SetActive(true);
		}
	}
	
	public virtual void HideTip(PlayerInteractionManager player){
		if(Tip.activeSelf){
			Tip.SetActive(false);
		}
	}
	
	public abstract void Interact(PlayerInteractionManager player);
}
