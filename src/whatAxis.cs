/*
 * Declares two axes: horizontal is 0 and vertical is 1.
 */
using UnityEngine;

public enum whatAxis {horizontal, vertical}
