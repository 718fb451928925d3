/*
 * Declares two teleport types: up is 0 and ground is 1.
 */
using UnityEngine;

public enum teleportType {up, ground}
