/*
 * Turns EasyTouch options and the 3D pickable layers 8, 9 and 10 on or off through UI callbacks.
 * Each layer method reads the current mask, changes one bit, and writes the mask back.
 */
using UnityEngine;

public class MultiLayerUI : MonoBehaviour {

	public void SetAutoSelect(bool value){
		EasyTouch.SetEnableAutoSelect(value);
	}

	public void SetAutoUpdate(bool value){
		EasyTouch.SetAutoUpdatePickedObject(value);
	}

	public void Layer1(bool value){
		LayerMask tmpMask = EasyTouch.Get3DPickableLayer();
		
		if (value)
			tmpMask |= 1 << 8;
		else {
			// Inverting, setting the bit and inverting again clears only that bit. For example, a
			// mask holding layers 8 and 9 keeps only layer 9.
			tmpMask = ~tmpMask;
			tmpMask = ~(tmpMask |= 1 << 8);
		}
		EasyTouch.Set3DPickableLayer(tmpMask);		
	}

	public void Layer2(bool value){
		LayerMask tmpMask = EasyTouch.Get3DPickableLayer();
		
		if (value)
			tmpMask |= 1 << 9;
		else{
			tmpMask = ~tmpMask;
			tmpMask = ~(tmpMask |= 1 << 9);
		}
		EasyTouch.Set3DPickableLayer(tmpMask);
		
	}

	public void Layer3(bool value){
		LayerMask tmpMask = EasyTouch.Get3DPickableLayer();
		
		if (value)
			tmpMask |= 1 << 10;
		else{
			tmpMask = ~tmpMask;
			tmpMask = ~(tmpMask |= 1 << 10);
		}
		EasyTouch.Set3DPickableLayer(tmpMask);
	}
}
