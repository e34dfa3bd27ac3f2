/*
 * Keeps this component's object alive across scene loads by marking it in Start.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {
	
	private void Start () {
		DontDestroyOnLoad(this);
	}
	
	private void Update () {
	}
}
