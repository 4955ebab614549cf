using UnityEngine;

// Constants are named as topLeft, topCenter, topRight, middleLeft, middleCenter,
//	middleRight, bottomLeft, bottomCenter, and bottomRight
[System.Serializable]
public enum alignments { notAnchored, topLeft, topCenter, topRight, 
						/// <summary>
						/// notAnchored is first, so it is 0 and the default value of a new field.
						/// </summary>
						middleLeft, middleCenter, middleRight, 
						bottomLeft, bottomCenter, bottomRight
}
