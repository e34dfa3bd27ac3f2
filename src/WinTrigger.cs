/*
 * When the player enters, this ends the level: it plays a sound and effect, makes the player
 * immune, stops the timer and grades the time as 1–3 stars. OnGUI then fades to black over three
 * seconds and offers NEXT LEVEL, which adds the stars to the persistent total, or REPLAY.
 */
using UnityEngine;

public class WinTrigger : MonoBehaviour {
	
	private Manager _manager;
	public GameObject _winFx;
	
	private bool _end;
	private float _fadeTimer;
	public GUIStyle _btnStyle;
	public Texture _starTex;
	public Texture _fadeTex;
	
	private LevelAttributes _attributes;
	
	private int _stars;
	
	private void Start () {
		_manager = GameObject.Find("Manager").GetComponent<Manager>();
		_attributes = GameObject.Find("LevelAttributes").GetComponent<LevelAttributes>();
	}
	
	private void Update () {
		// The fade takes three seconds to reach full opacity once the level is won.
		if(_end && _fadeTimer < 1)
		{
			_fadeTimer += (Time.deltaTime / 3);
		}
	}
	
	private void OnTriggerEnter ( Collider collider ) {
		if(collider.gameObject == _manager._player.gameObject)
		{
			audio.Play();
			Instantiate(_winFx, _manager._player.transform.position, Quaternion.identity);
			// Immunity hides the health bar and blocks damage.
			_manager._player._immune = true;
			_manager._stopTimer = true;
			_end = true;
			
			Screen.showCursor = true;
			
			Debug.Log(Mathf.FloorToInt(_attributes._timerThreeStar) + " " + Mathf.FloorToInt(_manager._levelTimer));
			
			// Compares whole seconds; for example, _timerThreeStar 45.9 and a time of 45.2 both
			// floor to 45, which gives three stars.
			if(Mathf.FloorToInt(_attributes._timerThreeStar) >= Mathf.FloorToInt(_manager._levelTimer))
			{
				_stars = 3;
			}
			else if(Mathf.FloorToInt(_attributes._timerTwoStar) >= Mathf.FloorToInt(_manager._levelTimer)){
				_stars = 2;
			}
			else
			{
				_stars = 1;
			}
		}
	}
	
	
	private void OnGUI () {
		if(_end)
		{	
			
			// _fadeTimer, rising from 0 to about 1, is the black overlay's alpha.
			GUI.color = new Color(0,0,0,_fadeTimer);
			GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), _fadeTex);
			GUI.color = new Color(1,1,1,1);
			
			if(GUI.Button(new Rect(Screen.width/2-50,Screen.height/2-15,100,25), "NEXT LEVEL", _btnStyle))
			{
				if(GameObject.Find("Stars"))
				{
					GameObject.Find("Stars").GetComponent<Stars>()._collected += _stars;
				}
				_manager.NextLevel();
			}
			if(GUI.Button(new Rect(Screen.width/2-50,Screen.height/2+10,100,25), "REPLAY", _btnStyle))
			{
				// Reloads the current scene by its name.
				Application.LoadLevel(Application.loadedLevelName);
			}
			
			
			for(int i = 0; i < 3;i++)
			{
				if(i >= _stars)
				{
					GUI.color = new Color(1,1,1,0.15f);
				}
				else
				{
					GUI.color = new Color(1,1,1,1);
				}
				// Three 64 px stars are centred on the screen at x offsets of -96, -32 and 32 from
				// the middle.
				GUI.DrawTexture(new Rect(Screen.width/2 - 96 + (i * 64), Screen.height/2 + 40, 64, 64), _starTex);
			}
		}
	}
}
