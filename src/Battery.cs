/*
 * A pickup that plays a sound when used, adds its Power to the scene's FlashlightAcumulator and
 * destroys its own object.
 */
using UnityEngine;

public class Battery : Interactable {
		
		public AudioSource InteractAudio;
		public float Power = 60.0f;
	
		private FlashlightAcumulator acumulator;
		private Material material;
	
		// Use this for initialization
		void Start () {
				acumulator = FindObjectOfType (typeof(FlashlightAcumulator)) as FlashlightAcumulator;
				if (InteractAudio == null) {
						// Falls back to a scene object named BatteryAudio when no source is
						// assigned.
						InteractAudio = GameObject.Find ("BatteryAudio").GetComponent<AudioSource> ();
				}
		}
		
		public override void Interact(PlayerInteractionManager player){
				InteractAudio.Play();
				acumulator.AddPower(Power);
				Destroy(base.gameObject);
		}
	
}
