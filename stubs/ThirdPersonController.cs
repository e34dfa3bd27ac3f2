// Stand-in for Unity's standard ThirdPersonController: only what Player calls. It is jumping while
// the "Jump" button is held and it is controllable.
using UnityEngine;

public class ThirdPersonController : MonoBehaviour {
	
	public bool isControllable = true;
	
	public bool IsJumping () {
		return isControllable && Input.GetButton("Jump");
	}
}
