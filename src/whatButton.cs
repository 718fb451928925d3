/*
 * Declares seven button values: four zombie setters, exit and two arrows.
 */
using UnityEngine;

public enum WhatButton {setRunner, setCrawler, setGas, setSleep, buttonExit, buttonRightArrow, buttonLeftArrow}
