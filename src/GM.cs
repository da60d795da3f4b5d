/*
 * Shop actions that spend a shared Player's balance: buying per-click upgrades through
 * Player.AddClicks, a one-time auto clicker, and clicker income upgrades. Each action ends with a
 * save, and Update shows the clicker upgrade price every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GM : MonoBehaviour
{
    public Player player;
    public GameObject UpgradeClickersButton, UpgradeClickersButton1;
    public Text UpgradeClickersTXT;

    [SerializeField] private float waitSecond = 1f;
    public void BuyClicks()
    {
        player.AddClicks();
        player.SavePlayerPC();
        player.SavePlayerPC();
    }
    public void BuyClickers()
    {
        // A one-time purchase; setting CanAutoClick lets Player.Update start its auto-click loop
        // on the next frame.
        if (player.clicks >= 0.03f)
        {
            player.haveClickers = true;
            player.CanAutoClick = true;
            player.clicks -= 0.03f;
            UpgradeClickersButton.SetActive(false);
            UpgradeClickersButton1.SetActive(true);
            player.Shake();
        }
        player.SavePlayerPC();
    }

    public void Update()
    {
        UpgradeClickersTXT.text = "- " + player.NeedClicksCLICKERS;
    }
    public void UpgradeClickers()
    {
        if (player.clicks >= player.NeedClicksCLICKERS)
        {
            player.clicks -= player.NeedClicksCLICKERS;
            // From the defaults, the price runs 0.05, 0.10, 0.20, 0.35 as the step grows by 0.05
            // each time.
            player.NeedClicksCLICKERS += player.MoreNeedClicksCLICKERS;
            player.MoreNeedClicksCLICKERS += 0.05f;
            player.clickerClicks += 0.00002f;
            player.Shake();
        }
        player.SavePlayerPC();
    }

}
