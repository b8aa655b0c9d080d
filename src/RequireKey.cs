/*
 * A locked door that opens only when the player's held item is the assigned Key, and it consumes
 * that key.
 */
using UnityEngine;

public class RequireKey : Interactable
{
		public GameObject Door;
		public GameObject Lock;
		public GameObject Key;

		public AudioSource Audio;
		private bool isLocked = false;
		private TextMesh tipText;

		void Awake ()
		{
				// The closed state means the Door object is inactive and the Lock object is
				// active.
				close ();
				tipText = Tip.GetComponent (typeof(TextMesh)) as TextMesh;
		}
	
		private void open ()
		{
				Door.SetActive (true);
				Lock.SetActive (false);
				isLocked = false;
		}
	
		private void close ()
		{
				Door.SetActive (false);
				Lock.SetActive (true);
				isLocked = true;
		}
	
		public override void Interact (PlayerInteractionManager player)
		{
				if (player.Item == Key) {
						Audio.Play ();
						Destroy (Key);
						player.Item = null;
						open ();
						// Removing this component ends interaction once the door is open.
						Destroy (this);
				}
		}
	
		public override void ShowTip (PlayerInteractionManager player)
		{
				// The tip reads USE KEY only while the player holds this key.
				tipText.text = player.Item == Key ? "USE KEY" : "KEY MISSING";
				base.ShowTip (player);
		}
	
		public bool IsLocked {
				get {
						return isLocked;
				}
		}
}
