/*
 * Declares two star states: Close is 0 and Open is 1.
 */
using UnityEngine;

public enum StarState {Close, Open}
