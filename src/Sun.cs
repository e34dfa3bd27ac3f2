/*
 * Places the sun on an arc between two points set from LevelAttributes, using _time from 0 to 1,
 * and aims it at the player. When the sun moves, it sweeps between 0.15 and 0.85 with a short
 * pause at each end, at a rate the player changes with the scroll wheel or Q/E. Otherwise those
 * inputs set the position directly. OnGUI shows the rate as a bar.
 */
using UnityEngine;

public class Sun : MonoBehaviour {
	
	private Vector3 _start;
	private Vector3 _end	;
	
	private float _time = 0.4f;
	private float _speed = 0.5f;
	private float _minSpeed = 0.2f;
	private float _maxSpeed = 1.5f;
	public Texture _speedBg;
	public Texture _speedFg;
	
	private float _offsetY;
	private float _offsetX;
	
	private bool _dirSwitch;
	
	private float _pauseTime = 0.1f;
	private bool _move;
	private float _pauseTimer;
	
	private float _bobSpeed = 1;
	private float _bobMax;
	private float _bobMin;
	private bool _bobDir = false;
	
	public bool _firstLevel;
	
	private float _maxTime = 0.85f;
	private float _minTime = 0.15f;
	
	private float _scrollSpeed = 40;
	private float _buttonSpeed = 2;
	
	private CharacterController _player;
	private LevelAttributes _attributes;
	private Manager _manager;
	
	private void Awake () {
		_player = GameObject.Find("Player").GetComponent<CharacterController>();
		_attributes = GameObject.Find("LevelAttributes").GetComponent<LevelAttributes>();
		_manager = GameObject.Find("Manager").GetComponent<Manager>();
	}
	
	private void Start () {
		_offsetY = _attributes._sunOffsetY;
		_offsetX = _attributes._sunOffsetX;
		_time = _attributes._sunDefaultTime;
		_bobMax = _attributes._bobMax;
		_bobMin = _attributes._bobMin;
		_move = _attributes._sunMove;
		
		// The endpoints lie 50 units apart on X at z -20, shifted by the level offsets.
		_start = new Vector3(25 + _offsetX, 0 + _offsetY, -20);
		_end = new Vector3(-25 + _offsetX, 0 + _offsetY, -20);
		
	}
	
	public void ResetSun () {
		_time = _attributes._sunDefaultTime;
		// Filling the timer lets motion resume at once instead of pausing.
		_pauseTimer = _pauseTime;
	}
	
	private void OnGUI () {
		if(!_manager._final)
		{
			// Maps _speed from the 0.2–1.5 range to 0–1; for example, 0.5 gives 0.3/1.3 ≈ 0.23,
			// about 46 px of the 200 px bar.
			float barWidth = (_speed - _minSpeed) / (_maxSpeed - _minSpeed);
			Rect pos = new Rect(Screen.width - 225,25,200,20);
			
			GUI.DrawTexture(new Rect(pos.x - 4, pos.y - 4,pos.width + 8,pos.height + 8),_speedBg);
			GUI.DrawTexture(new Rect(pos.x,pos.y,pos.width * barWidth,pos.height),_speedFg);
		}
	}
	
	private void Update () 
	{
		if(_move)
		{
			if(_pauseTimer >= _pauseTime)
			{
				// The step shrinks toward the ends: 0.36 at _time 0.5 and 0.01 at 0.15 or 0.85, so
				// the sun slows near its turning points.
				float step = 0.36f - Mathf.Abs(_time - 0.5f);
				// On the first level the sun holds still until the player first scrolls or presses
				// Q or E.
				if(!_firstLevel)
				{
					if(_dirSwitch)
					{
						_time -= Time.deltaTime * _speed * step;
					}
					else
					{
						_time += Time.deltaTime * _speed * step;
					}
				}
				else
				{
					if(Input.GetAxis("Mouse ScrollWheel") != 0 || Input.GetKey(KeyCode.Q) || Input.GetKey(KeyCode.E))
					{
						_firstLevel = false;
					}
				}
				
				_speed = Mathf.Clamp(_speed + Input.GetAxis("Mouse ScrollWheel") * Time.deltaTime * _scrollSpeed, _minSpeed, _maxSpeed);
				if(Input.GetKey(KeyCode.Q))
				{
					_speed = Mathf.Clamp(_speed - Time.deltaTime * _buttonSpeed, _minSpeed, _maxSpeed);
				}
				if(Input.GetKey(KeyCode.E))
				{
					_speed = Mathf.Clamp(_speed + Time.deltaTime * _buttonSpeed, _minSpeed, _maxSpeed);
				}
			}
			
			else
			{
				_pauseTimer += Time.deltaTime;
			}
		}
		else
		{
			// Here scrolling up lowers _time, the opposite of its effect on speed above.
			_time = Mathf.Clamp(_time - Input.GetAxis("Mouse ScrollWheel") * Time.deltaTime * _scrollSpeed, _minTime, _maxTime);
			if(Input.GetKey(KeyCode.Q))
			{
				_time = Mathf.Clamp(_time - Time.deltaTime  * _buttonSpeed, _minTime, _maxTime);
			}
			if(Input.GetKey(KeyCode.E))
			{
				_time = Mathf.Clamp(_time + Time.deltaTime  * _buttonSpeed, _minTime, _maxTime);
			}
		}
		
		Vector3 center = (_start + _end) * 0.5F;

		// Lower the midpoint of the vectors by subtracting a constant from the y coordinate
		
		center -= new Vector3(0, 1f, 0);
		
		Vector3 riseRelCenter = _start- center;
		Vector3 setRelCenter = _end - center;
		// Slerping between the endpoints, taken relative to a center one unit below their
		// midpoint, traces an arc; with zero offsets the center is (0,-1,-20) and the relative
		// endpoints are (±25,1,0).
		transform.position = Vector3.Slerp(riseRelCenter, setRelCenter, _time);
		transform.position += center;
		
		transform.LookAt(_player.transform.position);
		
		if(_move)
		{
			// Reaching 0.85 or 0.15 flips direction and starts a 0.1 s pause.
			if(!_dirSwitch && _time >= _maxTime)
			{
				_dirSwitch = true;
				_pauseTimer = 0;
			}
			else if(_dirSwitch && _time <= _minTime)
			{
				_dirSwitch = false;
				_pauseTimer = 0;
			}
		}
	}
}
