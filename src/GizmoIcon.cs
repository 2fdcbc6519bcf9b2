/*
 * Draws the named icon at this object's position among Scene view gizmos.
 */
using UnityEngine;

public class GizmoIcon : MonoBehaviour {

	public string icon;
	
	void OnDrawGizmos(){
	Gizmos.DrawIcon (transform.position,icon);
	}
}
