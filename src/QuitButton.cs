/*
 * End screen: reads the persistent star count, flags the Manager as final so the timer and HUD
 * stop, returns to Menu on Escape, and draws 36 star slots, lit up to the collected count.
 */
using UnityEngine;

public class QuitButton : MonoBehaviour {
	
	public Color _color;
	private int _collected;
	
	public Texture _starTex;
	
	private void Start () 
	{
		guiText.material.color = _color;
		
		if(GameObject.Find("Stars"))
		{
			_collected = GameObject.Find("Stars").GetComponent<Stars>()._collected;
		}
		GameObject.Find("Manager").GetComponent<Manager>()._final = true;
	}
	
	private void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Menu");
		}
	}
	
	private void OnGUI () 
	{
		int offX = 0;
		int offY = 0;
		
		for(int i = 0; i < 36; i++)
		{
			if(i >= _collected)
			{
				GUI.color = new Color(1,1,1,0.15f);
			}
			else
			{
				GUI.color = new Color(1,1,1,1);
			}
			// Slots 0–17 form the first row and slot 18 starts a second row 20 px lower; x offsets
			// run from 16 to 288 in each row.
			if(i >= 18 && offY == 0)
			{
				offY = 20;
				offX = 16;
			}
			else 
			{
				offX += 16;
			}
			GUI.DrawTexture(new Rect(Screen.width/2 - 144 + offX , Screen.height/2 + 140 + offY, 16, 16), _starTex);
		}
	}
}
