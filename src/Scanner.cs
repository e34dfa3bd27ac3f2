/*
 * Enemy that moves only in the XZ plane. It heads toward the player if _chaser is set, otherwise
 * toward its current node. Within 0.3 horizontal units of a node it advances to the next one,
 * wrapping at the ends, forward or backward with _inverse. While the player is inside its trigger
 * with a clear line to it, it halts and keeps damaging the player.
 */
using UnityEngine;

public class Scanner : MonoBehaviour {
	
	private int _targetNode = 0;
	public GameObject[] _nodes;
	public float _moveSpeed = 2;
	
	private bool _pause;
	
	private Tracing _selector;
	private Player _player;
	
	public bool _inverse;
	public bool _chaser;
	
	private void Awake () {
		_selector = GameObject.Find("Selector").GetComponent<Tracing>();
		_player = GameObject.Find("Player").GetComponent<Player>();
	}
	
	private void Start () {
		// A chaser starts where it was placed and does not need nodes.
		if(!_chaser)
		{
			transform.position = _nodes[0].transform.position;
		}
	}
	
	private void Update () 
	{
		if(!_pause)
		{
			Vector3 target = Vector3.zero;
			
			if(_chaser)
			{
				target = _player.transform.position;
			}
			else
			{
				target = _nodes[_targetNode].transform.position;
			}
			
			float dist = Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(target.x, target.z));
			
			if(dist > 0.3f)
			{
				Vector3 dir = Vector3.Normalize(target - transform.position);
				// Drops the vertical part of the direction so the scanner keeps its height.
				dir = new Vector3(dir.x, 0, dir.z);
				transform.Translate(dir * Time.deltaTime * _moveSpeed );
			}
			else
			{
				// With three nodes, forward order runs 0, 1, 2, 0 and inverse order runs 2, 1, 0,
				// 2.
				if((_targetNode >= _nodes.Length - 1 && !_inverse) || (_targetNode <= 0 && _inverse))
				{
					if(_inverse)
					{
						_targetNode = _nodes.Length - 1;
					}
					else
					{
						_targetNode = 0;
					}
				}
				else
				{
					if(_inverse)
					{
						_targetNode--;
					}
					else
					{
						_targetNode++;
					}
				}
			}
		}
	}
	
	private void OnTriggerEnter ( Collider collider ) {
		if(!Physics.Linecast(transform.position, _player.transform.position))
		{
			if(collider.gameObject == _player.gameObject)
			{
				_pause = true;
				_player.StartDamage();
			}
		}
	}
	
	private void OnTriggerExit ( Collider collider ) {
		if(collider.gameObject == _player.gameObject)
		{
			_player.StopDamage();
			_pause = false;
		}
	}
}
