/*
 * Declares three profile slots, numbered from zero in order.
 */
using UnityEngine;

public enum whatProfile {one, two, three}
