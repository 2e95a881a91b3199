/*
 * A scene component. On Awake it publishes itself and its AssetsTable as static singletons, and it
 * plays one-shot sound effects through its AudioSource.
 */
using UnityEngine;

public class GameAssets : MonoBehaviour
{
	public static GameAssets singleton = null;

	public AssetsTable assetsTable;

	private AudioSource aSource;

	void Awake()
	{
		singleton = this;
		AssetsTable.singleton = this.assetsTable;
		this.aSource = this.GetComponent<AudioSource>();
	}

	public static void playSfx(AudioClip clip)
	{
		singleton.aSource.PlayOneShot(clip);
	}
	public static void playSfx(AudioClip clip, float volumeScale)
	{
		singleton.aSource.PlayOneShot(clip, volumeScale);
	}
}
