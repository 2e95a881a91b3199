/*
 * A sound asset with static shortcuts to its clips.
 */
using UnityEngine;

/// <summary>
/// The hero's sounds; Player.Start sets singleton.
/// </summary>
[CreateAssetMenu()]
public class PlayerTable : ScriptableObject
{
	public static PlayerTable singleton;

	public AudioClip clipHeart;
	public AudioClip clipJump;
	public AudioClip clipJumpWater;
	public AudioClip clipHit;

	/// <summary>
	/// Each shortcut reads through singleton, so it fails until singleton is set.
	/// </summary>
	public static AudioClip sfxHeart { get { return singleton.clipHeart; } }
	public static AudioClip sfxJump { get { return singleton.clipJump; } }
	public static AudioClip sfxJumpWater { get { return singleton.clipJumpWater; } }
	public static AudioClip sfxHit { get { return singleton.clipHit; } }
}
