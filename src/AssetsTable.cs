using UnityEngine;

/// <summary>
/// Shared prefabs and sounds of a level; GameAssets.Awake sets singleton.
/// </summary>
[CreateAssetMenu()]
public class AssetsTable : ScriptableObject
{
	public static AssetsTable singleton;

	[Header("Prefabs")]
	public CoinBounce prefCoin;
	public CoinBounce prefHeart;
	public CoinBounce prefCap;
	/// <summary>
	/// The plain box a treasure box leaves once its cap was saved.
	/// </summary>
	public InstanceBox prefBox1;
	public SpriteRenderer prefHit;
	public GameObject prefSplash;

	[Header("Sfx")]
	public AudioClip clipCoin;
	public AudioClip clipBat;
	public AudioClip clipSave;
	public AudioClip clipBuy;
	public AudioClip clipArrow;

	public static AudioClip sfxCoin { get { return singleton.clipCoin; } }
	public static AudioClip sfxBat { get { return singleton.clipBat; } }
	public static AudioClip sfxSave { get { return singleton.clipSave; } }
	public static AudioClip sfxBuy { get { return singleton.clipBuy; } }
	public static AudioClip sfxArrow { get { return singleton.clipArrow; } }

	/// <summary>
	/// n coins from one point; CoinBounce.Start gives each its own random velocity.
	/// </summary>
	public static void instantiateCoin(Vector3 pos, Transform parent, int n)
	{
		for (int k = 0; k < n; k++)
			Instantiate(singleton.prefCoin, pos, Quaternion.identity, parent);
	}

	public static void instantiateHeart(Vector3 pos, Transform parent, uint unicId)
	{
		Instantiate(singleton.prefHeart, pos, Quaternion.identity, parent).unicId = unicId;
	}

	public static void instantiateCap(Vector3 pos, Transform parent, uint unicId)
	{
		Instantiate(singleton.prefCap, pos, Quaternion.identity, parent).unicId = unicId;
	}

	public static InstanceBox instantiateBox1(Vector3 pos, Transform parent)
	{
		return Instantiate(singleton.prefBox1, pos, Quaternion.identity, parent);
	}

	/// <summary>
	/// The hit flash removes itself after 0.1 s.
	/// </summary>
	public static SpriteRenderer instantiateHit(Vector3 pos, Transform parent = null)
	{
		SpriteRenderer render = Instantiate(singleton.prefHit, pos, Quaternion.identity, parent);
		Destroy(render.gameObject, 0.1f);
		return render;
	}

	/// <summary>
	/// The caller activates the splash and destroys it.
	/// </summary>
	public static GameObject instantiateSplash(Vector3 pos)
	{
		return Instantiate(singleton.prefSplash, pos, Quaternion.identity);
	}
}
