/*
 * Gives this renderer a new material built from its current one in Awake, so setting texture
 * changes only that material's main texture.
 */
using UnityEngine;

public class SA_Texture : MonoBehaviour {

	void Awake() {
		GetComponent<Renderer>().material = new Material(GetComponent<Renderer>().material);
	}

	public Texture texture {
		get {
			return GetComponent<Renderer>().material.mainTexture;
		}

		set {
			GetComponent<Renderer>().material.mainTexture = value;
		}
	}
}
