/*
 * Deactivates its own object as soon as it wakes, so the canvas starts hidden.
 */
using UnityEngine;

public class BannerAdCanvas : MonoBehaviour {

	void Awake()
    {
        gameObject.SetActive(false);
    }
}
