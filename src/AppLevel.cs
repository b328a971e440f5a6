/*
 * Defines three ordered levels, High, Low and Ultralow, as an enum.
 */
using UnityEngine;

public enum AppLevel
{
	High,
	Low,
	Ultralow
}
