/*
 * Holds a two-value choice, horizontal or vertical; horizontal is 0, the default.
 */
using UnityEngine;

[System.Serializable]
public enum directions {horizontal, vertical}
