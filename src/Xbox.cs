/*
 * Names both sticks' axes, both triggers and the A and B buttons as enum values zero to seven.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

[System.Serializable]
public enum Xbox
{
	StickLeftX,
	StickLeftY,
	StickRightX,
	StickRightY,
	TriggerRight,
	TriggerLeft,
	A,
	B,
}
