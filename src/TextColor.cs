/*
 * Sets the GUIText material colour to _color once at Start.
 */
using UnityEngine;

public class TextColor : MonoBehaviour {
	
	public Color _color;
	
	private void Start () {
		guiText.material.color = _color;
	}
	
	private void Update () {
	}
}
