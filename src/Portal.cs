/*
 * Teleports any entering object that has a Pushable component to three units above _portalTo, and
 * zeroes its rigidbody velocity if it has one.
 */
using UnityEngine;

public class Portal : MonoBehaviour {
	
	public GameObject _portalTo;

	private void Start () {
	}
	
	private void Update () {
	}
	
	private void OnTriggerEnter ( Collider collider ) {
		if(collider.GetComponent<Pushable>())
		{
			collider.gameObject.transform.position = _portalTo.gameObject.transform.position + new Vector3(0,3,0);
			if(collider.rigidbody)
			{
				collider.rigidbody.velocity = Vector3.zero;
			}
		}
	}
}
