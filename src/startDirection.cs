/*
 * Declares two start directions: left is 0 and right is 1.
 */
using UnityEngine;

public enum startDirection {left, right}
