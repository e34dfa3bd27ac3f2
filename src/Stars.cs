/*
 * Holds the star total and keeps it across scene loads through DontDestroyOnLoad.
 */
using UnityEngine;

public class Stars : MonoBehaviour {
	
	public int _collected;
	
	private void Start () {
		DontDestroyOnLoad(this);
	}
	
	private void Update () {
	}
	
	private void OnGUI () {
	}
}
