/*
 * Each LateUpdate moves this object to the target's x and z and height units above its y,
 * following it from overhead.
 */
using UnityEngine;

[System.Serializable]
public class MiniMap : MonoBehaviour {
	public Transform target;
	public float height;

	public virtual void LateUpdate () {
		Vector3 position = transform.position;
		position.y = target.position.y + height;
		transform.position = position;
		position = transform.position;
		position.x = target.position.x;
		transform.position = position;
		position = transform.position;
		position.z = target.position.z;
		transform.position = position;
	}
}
