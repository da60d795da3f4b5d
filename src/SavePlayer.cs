/*
 * Lets a UI event save the linked Player on demand.
 */
using UnityEngine;

public class SavePlayer : MonoBehaviour
{
    public Player player;
    public void PlayerSaving()
    {
        player.SavePlayerPC();

    }
}
