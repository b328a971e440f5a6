/*
 * Inherits Displace's keyword switching unchanged under its own component type.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent (typeof(WaterBase))]
public class GerstnerDisplace : Displace { }
