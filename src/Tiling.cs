using UnityEngine;

public class Tiling : MonoBehaviour {
	
	private float ScaleToTiles = 0.667f;

	// Use this for initialization
	void Start ()
	{
		// Scales texture tiling with world size so tiles stay the same size on stretched objects.
		renderer.material.mainTextureScale = transform.lossyScale * ScaleToTiles;		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
