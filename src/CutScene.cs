/*
 * Declares five cut-scene values, numbered from zero.
 */
using UnityEngine;

public enum CutScene {first, seconds, third, four, outro}
