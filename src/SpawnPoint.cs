/*
 * Checkpoint. The default point registers itself with the Manager in Awake. When the player enters
 * another point, that point stops the old one's particles, becomes _currentSpawn and plays its own
 * particles, so Restart respawns the player there.
 */
using UnityEngine;

public class SpawnPoint : MonoBehaviour {
	
	public bool _isDefault;
	private Manager _manager;
	
	private void Awake () {
		_manager = GameObject.Find("Manager").GetComponent<Manager>();
		if(_isDefault)
		{
			Activate();
		}
	}
	
	private void Start () {
	}
	
	private void Update () {
	}
	
	private void OnTriggerEnter ( Collider other ) {
		if(other.gameObject == _manager._player.gameObject)
		{
			if(_manager._currentSpawn != this)
			{
				_manager._currentSpawn.Deactivate();
				Activate();
				Debug.Log("kek");
			}
		}
	}
	
	private void Activate () {
		_manager._currentSpawn = this;
		particleSystem.Play();
	}
	
	private void Deactivate () {
		particleSystem.Stop();
	}
}
