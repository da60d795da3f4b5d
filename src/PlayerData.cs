/// <summary>
/// Serializable snapshot that SaveSystem writes and reads as JSON with JsonUtility; each field name
/// is its key in the save file. Player builds it through the constructor and copies it back in
/// LoadPlayerPC.
/// </summary>
[System.Serializable]

public class PlayerData
{
    public float coins;
    public float newclicks;
    public float upgradeClicks;
    public float needClicks;
    public bool haveClicker;
    public float needClicksCLICKERS;
    public float moreNeedClicksCLICKERS;
    /// <summary>
    /// This and moreNeedClicks are ignored on load when zero, so saves without them keep the
    /// defaults.
    /// </summary>
    public float clickerClicks;
    public float moreNeedClicks;

    /// <summary>
    /// Snapshot of the fields that survive a restart.
    /// </summary>
    public PlayerData(Player player)
    {
        coins = player.clicks;
        newclicks = player.Newclicks;
        needClicks = player.NeedClicks;
        upgradeClicks = player.UpgradeClicks;

        haveClicker = player.haveClickers;
        needClicksCLICKERS = player.NeedClicksCLICKERS;
        moreNeedClicksCLICKERS = player.MoreNeedClicksCLICKERS;
        clickerClicks = player.clickerClicks;
        moreNeedClicks = player.MoreNeedClicks;
    }
}
