/*
 * Serializes save objects to JSON and stores them as named files in Steam Remote Storage. Each
 * save object names its own file through saveName. loadIfNull returns the given instance, else the
 * stored one, else a new T, so it never returns null.
 */
using UnityEngine;
using System.Text;
using Steamworks;

[System.Serializable]
public class SaveInfoBase
{
    public virtual string saveName
    {
        get
        {
            return "save";
        }
    }
}

public class SaveGame<T> where T : SaveInfoBase, new()
{
	public static void save(T instance)
	{
		string json = JsonUtility.ToJson(instance);
		byte[] jsonArray = Encoding.UTF8.GetBytes(json);

		SteamRemoteStorage.FileWrite(instance.saveName, jsonArray, jsonArray.Length);
	}

	public static T loadIfNull(T instance, string saveName)
	{
		if (instance == null)
		{
			instance = load(saveName);
		}
		if (instance == null)
		{
			instance = new T();
		}
		return instance;
	}

	public static T load(string saveName)
	{
		if (SteamRemoteStorage.FileExists(saveName))
		{
			// Reads at most 1 MiB, and only the bytes actually read are decoded.
			byte[] fileBuffer = new byte[1024 * 1024];
			int bytes = SteamRemoteStorage.FileRead(saveName, fileBuffer, fileBuffer.Length);
			string json = System.Text.Encoding.UTF8.GetString(fileBuffer, 0, bytes);
			return JsonUtility.FromJson<T>(json);
		}
		return null;
	}
}
