/*
 * Abstract base that gives every view model a public GameObject field.
 */
using UnityEngine;

public abstract class BaseViewModel
{
	public GameObject gameObject;
}
