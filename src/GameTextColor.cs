/*
 * Tints the TextMesh's material with the inspector-set _color once at Start.
 */
using UnityEngine;

public class GameTextColor : MonoBehaviour 
{
	public Color _color;
	
	private void Start () {
		gameObject.GetComponent<TextMesh>().renderer.material.color = _color;
	}
	
	private void Update () {
	}
}
