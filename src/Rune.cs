/*
 * A collectible rune that registers with PlayerRunes at Start. On interaction it is reported
 * collected and moved into SocketTransform at a fixed local pose.
 */
using UnityEngine;

public class Rune : Interactable
{
		
		public Transform SocketTransform;
		private PlayerRunes playerRunes;
	
		void Start()
		{
				playerRunes = FindObjectOfType (typeof(PlayerRunes)) as PlayerRunes;
				playerRunes.RegisterRune (this);
		}

		public override void Interact (PlayerInteractionManager player)
		{
				(GetComponent (typeof(AudioSource)) as AudioSource).Play ();
				playerRunes.CollectRune (this);
				transform.SetParent (SocketTransform);
				transform.localPosition = new Vector3 (0.035f, -0.0078f, 0.0085f);
				transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, -90));
				Destroy (Tip);
				// Removing the tip and this component leaves the rune as decoration only.
				Destroy (this);
		}
}
