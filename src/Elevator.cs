/*
 * Moves the object up and down between its starting height and that height plus _offsetY, at
 * _speed units per second, waiting _pauseTime seconds at each end.
 */
using UnityEngine;

public class Elevator : MonoBehaviour {
	
	private float _startY;
	public float _offsetY;
	private float _dir = 1;
	public float _speed;
	
	public float _pauseTime;
	private float _pauseTimer;
	
	private void Start () {
		_startY = transform.position.y;
	}
	
	private void Update () {
		// _pauseTimer starts at zero, so with a positive _pauseTime the elevator waits before its
		// first climb.
		if(_pauseTimer >= _pauseTime)
		{
			transform.Translate(new Vector3(0,_dir,0) * Time.deltaTime * _speed);
			
			if(_dir == 1)
			{
				if(transform.position.y >=  _startY + _offsetY)
				{
					_dir = -1;
					_pauseTimer = 0;
				}
			}
			if(_dir == -1)
			{
				if(transform.position.y <= _startY)
				{
					_dir = 1;
					_pauseTimer = 0;
				}
			}
		}
		else
		{
			_pauseTimer += Time.deltaTime;
		}
	}
}
