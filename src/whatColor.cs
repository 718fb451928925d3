/*
 * Declares five color values, numbered from zero in order.
 */
using UnityEngine;

public enum whatColor {red, green, pink, yellow, blue}
