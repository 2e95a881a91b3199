/*
 * Tracks progress for 26 levels in one save slot, loaded lazily from the file for slot 0, and
 * moves between level scenes. Status 0 marks a level not yet cleared, 1 a cleared level, and 2 a
 * level cleared with at least three caps. caps holds the best count reached. Finishing a level
 * also updates the Steam level and chest statistics.
 */
using UnityEngine;
using Steamworks;
using UnityEngine.SceneManagement;

[System.Serializable]
public class SaveSlot : SaveInfoBase
{
	public int slotId;
	public Level[] normalLevels = new Level[26];

	public static string newSaveName(int slotId)
	{
		return "save" + slotId;
	}

	public override string saveName
	{
		get
		{
			return SaveSlot.newSaveName(this.slotId);
		}
	}
}

public class SaveMaster : MonoBehaviour
{
	public static int currentLevel = 0;

	private static SaveSlot _saveSlot;
	public static SaveSlot saveSlot
	{
		get
		{
			_saveSlot = SaveGame<SaveSlot>.loadIfNull(_saveSlot, SaveSlot.newSaveName(0));
			return _saveSlot;
		}
	}

	public static void save()
	{
		SaveGame<SaveSlot>.save(_saveSlot);
	}

	public static string getLevelName(int i)
	{
		// Level index i maps to a scene name, e.g. 0 gives map01 and 9 gives map10.
		return string.Format("map{0:00}", 1 + i);
	}

	public static void reset()
	{
		for (int i = 0; i < saveSlot.normalLevels.Length; i++)
		{
			saveSlot.normalLevels[i].status = 0;
			saveSlot.normalLevels[i].caps = 0;
		}
		save();
	}

	/// <summary>
	/// Counts the leading run of cleared levels. For example, statuses 2,1,0,1 give 2.
	/// </summary>
	public static int countUnlockedLevel()
	{
		for (int i = 0; i < saveSlot.normalLevels.Length; i++)
		{
			if (saveSlot.normalLevels[i].status == 0)
			{
				return i;
			}
		}

		return saveSlot.normalLevels.Length;
	}

	public static int countChests()
	{
		int result = 0;
		for (int i = 0; i < saveSlot.normalLevels.Length; i++)
		{
			result += saveSlot.normalLevels[i].caps;
		}
		return result;
	}

	public static void loadNextLevel(int caps)
	{
		// Keeps the best cap count, and status comes from that best. Collecting 2 caps after an
		// earlier 3 still gives status 2.
		if (caps > saveSlot.normalLevels[currentLevel].caps)
		{
			saveSlot.normalLevels[currentLevel].caps = caps;
		}
		saveSlot.normalLevels[currentLevel].status = saveSlot.normalLevels[currentLevel].caps >= 3 ? 2 : 1;
		currentLevel++;
		checkAchievements_endLevel();
		// currentLevel has already been incremented, so this loads the following level's scene.
		SceneManager.LoadScene(getLevelName(currentLevel));
	}

	public static void checkAchievements_endLevel()
	{
		SteamStatsAndAchievements.setLevels(SaveMaster.countUnlockedLevel());
		SteamStatsAndAchievements.setChests(SaveMaster.countChests());
	}
}
