/*
 * Per-level settings read by other components: next scene name, sun placement and motion, and star
 * time thresholds. Hides the cursor on Awake.
 */
using UnityEngine;

public class LevelAttributes : MonoBehaviour {
	
	public string _nextLevel;
	
	public float _sunOffsetY;
	public float _sunOffsetX;
	public float _sunDefaultTime;
	public bool _sunMove;
	public float _bobMin;
	public float _bobMax;
	
	public float _timerTwoStar;
	public float _timerThreeStar;
	
	private void Awake () {
		Screen.showCursor = false;
	}
	
	private void Start () {
		
	}
	
	private void Update () {
	}
}
