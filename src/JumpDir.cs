/*
 * Declares three jump directions, numbered from zero.
 */
using UnityEngine;

public enum JumpDir {up, left, right}
