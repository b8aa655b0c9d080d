/*
 * Picking up stores this key as the player's item and parks it far off the map.
 */
using UnityEngine;

public class DoorKey : Interactable
{
		public override void Interact (PlayerInteractionManager player)
		{
				(GetComponent (typeof(AudioSource)) as AudioSource).Play ();
				player.Item = this.gameObject;
				transform.position = new Vector3 (999.0f, 999.0f, 999.0f);
		}
}
