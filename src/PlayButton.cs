/*
 * Menu button that shows the cursor, zeroes the persistent star count if that object exists,
 * changes colour while hovered, and loads Level01 when Select is held over it.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour {
	
	public Color _color;
	public Color _overColor;

	private void Start () {
		guiText.material.color = _color;
		Screen.showCursor = true;
		
		if(GameObject.Find("Stars"))
		{
			GameObject.Find("Stars").GetComponent<Stars>()._collected = 0;
		}
	}
	
	private void Update () {
	}
	
	private void OnMouseOver () {
		guiText.material.color = _overColor;
		if(Input.GetButton("Select"))
		{
			Application.LoadLevel("Level01");
		}
	}
	
	private void OnMouseExit () {
		guiText.material.color = _color;
	}
}
