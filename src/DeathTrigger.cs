/*
 * Restarts the level through the scene's Manager whenever any collider enters this trigger.
 */
using UnityEngine;

public class DeathTrigger : MonoBehaviour {
	
	private Manager _manager;
	
	private void Start () {
		_manager = GameObject.Find("Manager").GetComponent<Manager>();
	}
	
	private void Update () {
	}
	
	private void OnTriggerEnter () {
		_manager.Restart();
	}
}
