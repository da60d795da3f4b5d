/*
 * Stores Player progress as JSON in one file under Application.persistentDataPath. SavePlayer
 * overwrites it with a fresh PlayerData; LoadPlayer returns null when the file is missing or its
 * JSON cannot be parsed.
 */
using UnityEngine;
using System.IO;


public static class SaveSystem
{
   public static void SavePlayer(Player player)
    {
        string path = Application.persistentDataPath + "/player.bitPrograms";

        PlayerData data = new PlayerData(player);

        File.WriteAllText(path, JsonUtility.ToJson(data));
    }
    public static PlayerData LoadPlayer()
    {
        string path = Application.persistentDataPath + "/player.bitPrograms";
        if (File.Exists(path))
        {
            try
            {
                return JsonUtility.FromJson<PlayerData>(File.ReadAllText(path));
            }
            catch (System.ArgumentException)
            {
                // Returning null makes Player.LoadPlayerPC keep its current values.
                Debug.LogError("Save file could not be read in" + path);
                return null;
            }
        }
        else
        {
            Debug.LogError("Save file not found in" + path);
            return null;
        }
    }
}
