using UnityEngine;

// Constants are named as topLeft, topCenter, topRight, middleLeft, middleCenter,
//	middleRight, bottomLeft, bottomCenter, and bottomRight
/// <summary>
/// notAnchored is first, so it is 0 and the default value of a new field.
/// </summary>
[System.Serializable]
public enum alignment { notAnchored, topLeft, topCenter, topRight, 
						middleLeft, middleCenter, middleRight, 
						bottomLeft, bottomCenter, bottomRight
}
