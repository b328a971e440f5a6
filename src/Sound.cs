using System.Reflection;
using UnityEngine;

/// <summary>
/// The sound cues SoundManager knows: one private AudioSource field a cue.
/// </summary>
public static class Sound
{
	public static bool Check(string name)
	{
		FieldInfo field = typeof(SoundManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
		return field != null && field.FieldType == typeof(AudioSource);
	}
}
