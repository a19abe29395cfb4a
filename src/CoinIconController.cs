/*
 * Lets callers remove this icon's game object through DestroyIcon.
 */
using UnityEngine;

public class CoinIconController : MonoBehaviour {

	public void DestroyIcon() {
		Destroy (gameObject);
	}
}
