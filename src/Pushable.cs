/*
 * Sets the base material and moves the rigidbody's center of mass down by half the Y scale; Select
 * and Deselect swap materials.
 */
using UnityEngine;

public class Pushable : MonoBehaviour {
	
	public Material _base;
	public Material _selected;
	
	
	private void Start () {
		renderer.material = _base;
		rigidbody.centerOfMass = new Vector3(0,-(transform.localScale.y / 2),0);
	}
	
	private void Update () {
	}
	
	private void Select()
	{	
		renderer.material = _selected;
	}
	
	private void Deselect()
	{	
		renderer.material = _base;
	}
	
}
