using UnityEngine;

/// <summary>
/// Keeps the player's character data in PlayerPrefs as JSON, under the data asset's name.
/// </summary>
public class SaveManager : Singleton<SaveManager>
{
    public void SavePlayerData()
    {
        CharacterData_SO data = GameManager.Instance.playerStats.characterData;
        PlayerPrefs.SetString(data.name, JsonUtility.ToJson(data, true));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Reads the save back over the data asset, where one exists.
    /// </summary>
    public void LoadPlayerData()
    {
        CharacterData_SO data = GameManager.Instance.playerStats.characterData;
        if (PlayerPrefs.HasKey(data.name))
        {
            JsonUtility.FromJsonOverwrite(PlayerPrefs.GetString(data.name), data);
        }
    }
}
