// Stand-in for Unity 4's UnityEngine physics: every collider is an axis-aligned box centred on its
// transform and sized by its scale. Rays skip layer 2 (Ignore Raycast) and a box that holds their
// origin; triggers are hit too.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Collider : Component {
	
	public bool isTrigger;
	
	internal bool Overlaps (Collider other) {
		for(int i = 0; i < 3; i++)
		{
			if(Math.Abs(transform.position[i] - other.transform.position[i]) >= (transform.lossyScale[i] + other.transform.lossyScale[i]) / 2)
			{
				return false;
			}
		}
		return true;
	}
}

public class CharacterController : Collider {
}

public static class Physics {
	
	public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
		return Cast(ray, float.MaxValue, out hitInfo);
	}
	
	public static bool Linecast (Vector3 start, Vector3 end) {
		RaycastHit hitInfo;
		return Cast(new Ray(start, end - start), (end - start).magnitude, out hitInfo);
	}
	
	internal static List<Collider> Colliders () {
		return GameObject._all.SelectMany(o => o._components).OfType<Collider>().ToList();
	}
	
	/// <summary>
	/// The nearest box that the ray enters within maxDistance.
	/// </summary>
	private static bool Cast (Ray ray, float maxDistance, out RaycastHit hitInfo) {
		hitInfo = new RaycastHit();
		foreach(Collider collider in Colliders())
		{
			if(collider.gameObject.layer == 2)
			{
				continue;
			}
			float near = 0;
			float far = maxDistance;
			bool inside = true;
			for(int i = 0; i < 3; i++)
			{
				float min = collider.transform.position[i] - collider.transform.lossyScale[i] / 2;
				float max = min + collider.transform.lossyScale[i];
				float origin = ray.origin[i];
				inside &= origin > min && origin < max;
				if(ray.direction[i] == 0)
				{
					far = origin < min || origin > max ? -1 : far;
					continue;
				}
				float t1 = (min - origin) / ray.direction[i];
				float t2 = (max - origin) / ray.direction[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if(!inside && near <= far)
			{
				maxDistance = near;
				hitInfo.collider = collider;
			}
		}
		return hitInfo.collider != null;
	}
}
