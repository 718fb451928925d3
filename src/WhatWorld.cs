/*
 * Declares four world values, numbered from zero.
 */
using UnityEngine;

public enum WhatWorld {ver1, ver2, ver3, ver4}
