/*
 * Names four states, Down, Began, Ended and Up, numbered zero to three in this order.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

[System.Serializable]
public enum Controller
{
	Down,
	Began,
	Ended,
	Up,
}
