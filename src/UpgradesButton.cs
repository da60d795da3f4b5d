/*
 * Switches to the scene named Upgrades when called, such as from a button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UpgradesButton : MonoBehaviour
{
    public void GoToUpgrades()
    {
        SceneManager.LoadScene("Upgrades");
    }
}
