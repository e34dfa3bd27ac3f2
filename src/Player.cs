/*
 * Player health: while damage is on, Update calls Damage(3) whenever more than 0.01 s has built
 * up. Damage drives the burn effect and restarts the level at zero health, and OnGUI draws the
 * health bar unless the player is immune.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	
	private int _hp = 100;
	private int _maxHp = 100;
	public Texture _hpBg;
	public Texture _hpFg;
	
	private ParticleSystem _burn;
	
	private bool _stoppedBurn = true;
	
	private float _regenTimer;
	
	private ThirdPersonController _tpController;
	
	private Manager _manager;
	
	private float _damageTimer;
	private bool _damage;
	
	public bool _immune;
	
	private void Awake () {
		_burn = GameObject.Find("Burn").GetComponent<ParticleSystem>();
		_tpController = GetComponent<ThirdPersonController>();
		_manager = GameObject.Find("Manager").GetComponent<Manager>();
	}
	
	private void Start () {
	}
	
	private void Update () 
	{	
		if(_damage)
		{
			_damageTimer += Time.deltaTime;
			
			// At 60 fps every frame's delta exceeds 0.01 s, so 3 hp is lost per frame and full
			// health lasts 34 frames.
			if(_damageTimer > 0.01f)
			{
				Damage(3);
				_damageTimer = 0;
			}
			
			if(_burn.isPlaying)
			{
				_burn.transform.position = transform.position;
			}
		}
	}
	
	void OnGUI () 
	{
		if(!_immune)
		{
			float barWidth = (float)_hp / _maxHp;
			Rect pos = new Rect(25,25,200,20);
			
			GUI.DrawTexture(new Rect(pos.x - 4, pos.y - 4,pos.width + 8,pos.height + 8),_hpBg);
			GUI.DrawTexture(new Rect(pos.x,pos.y,pos.width * barWidth,pos.height),_hpFg);
		}
	}
	
	public void StopDamage () 
	{	
		_damage = false;
		_stoppedBurn = true;
		_burn.Stop();
		_burn.audio.Stop();
	}
	
	public void StartDamage () 
	{	
		_damage = true;
	}
	
	public void Damage (int amount) 
	{	
		// A jumping or immune player takes no damage, and the burn sound stops.
		if(!_tpController.IsJumping() && !_immune)
		{
			_hp = Mathf.Clamp(_hp - amount, 0, _maxHp);
			// Restarts the burn effect if it is idle or was stopped by StopDamage.
			if( !_burn.isPlaying || _stoppedBurn)
			{
				_stoppedBurn = false;
				_burn.Clear();
				_burn.Play();
				_burn.audio.Play();
			}
			
			if(_hp <= 0)
			{
				
				_manager.Restart();
			}
		}
		else
		{
			_burn.audio.Stop();
		}
	}
	
	public void ResetHp () 
	{
		_hp = _maxHp;
	}
	
	public void StopControl () 
	{
		_tpController.isControllable = false;
	}
	
	public void StartControl () 
	{
		_tpController.isControllable = true;
	}
}
