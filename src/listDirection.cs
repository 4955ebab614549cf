/*
 * Holds a two-value choice, Up or Down; Up is 0, the default.
 */
using UnityEngine;

[System.Serializable]
public enum listDirection { Up, Down }
