/*
 * Each frame this places itself just below the player and the blob shadow just above, then casts a
 * ray from the sun toward itself. A direct hit starts player damage and a hit on anything else
 * stops it; each call is made only when the state changes.
 */
using UnityEngine;

public class Tracing : MonoBehaviour {
	
	private Player _player;
	private GameObject _sun;
	private GameObject _shadow;
	
	private bool _hit;

	private void Start () {
		_player = GameObject.Find("Player").GetComponent<Player>();
		_sun = GameObject.Find("Sun");
		_shadow = GameObject.Find("BlobShadow");
	}
	
	private void Update () 
	{
		Vector3 playerPos = _player.transform.position;
		transform.position = new Vector3(playerPos.x, playerPos.y - 0.95f, playerPos.z);
		_shadow.transform.position = new Vector3(playerPos.x, playerPos.y + 0.95f, playerPos.z);
		
		
		Vector3 dir = transform.position - _sun.transform.position;
		
		Ray sunRay = new Ray(_sun.transform.position, dir);
		
		RaycastHit hit = new RaycastHit();
		
		// If the ray hits nothing, the damage state stays as it was.
		if(Physics.Raycast(sunRay, out hit))
		{
			if(hit.collider.gameObject == gameObject)
			{
				
				if(!_hit)
				{
					_player.StartDamage();
					_hit = true;
				}
			}
			else
			{
				if(_hit)
				{
					_player.StopDamage();
					_hit = false;
				}
			}
		}
	}
}
