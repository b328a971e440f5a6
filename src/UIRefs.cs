/*
 * Unity component that holds an editable array of GameObject references.
 */
using UnityEngine;

public class UIRefs : MonoBehaviour {
	public GameObject[] Refs;
}
