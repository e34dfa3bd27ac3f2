/*
 * Per-level controller: Awake finds the level attributes, sun and player, and Start and each
 * Restart refill the player's health, give back control, move them to the current spawn and reset
 * the sun. Update counts level time unless stopped or final, and OnGUI shows it.
 */
using UnityEngine;

public class Manager : MonoBehaviour {
	
	private Sun _sun;
	public SpawnPoint _currentSpawn;
	private LevelAttributes _attributes;
	public Player _player;
	
	public float _levelTimer;
	public bool _stopTimer;
	public GUIStyle _timerStyle;
	
	public bool _final;
	
	private void Awake () {
		_attributes = GameObject.Find("LevelAttributes").GetComponent<LevelAttributes>();
		_sun = GameObject.Find("Sun").GetComponent<Sun>();
		_player = GameObject.Find("Player").GetComponent<Player>();
	}
	
	private void Start () 
	{
		Restart();
	}
	
	private void Update () {
		if(!_stopTimer && !_final)
		{
			_levelTimer += Time.deltaTime;
		}
	}
	
	public void NextLevel () {
		Application.LoadLevel(_attributes._nextLevel);
	}
	
	public void Restart () {
		_player.ResetHp();
		_player.StartControl();
		_player.transform.position = new Vector3(_currentSpawn.transform.position.x,_currentSpawn.transform.position.y + 0.5f, _currentSpawn.transform.position.z);
		
		_sun.ResetSun();
		audio.Play();
	}
	
	public void OnGUI () 
	{
		if(!_final)
		{
			// Whole seconds are split as minutes.seconds; for example, 125.7 s floors to 125,
			// giving 02.05.
			string formatTime = string.Format("{0:00}.{1:00}",Mathf.FloorToInt(_levelTimer)/60,Mathf.FloorToInt(_levelTimer)%60);
			GUI.Label(new Rect(25, Screen.height - 35, 100, 100), formatTime, _timerStyle);	
		}
	}

}
