/*
 * Holds the clicker game's balance and upgrade prices, loads them through SaveSystem on Start, and
 * saves after each change. A click, from ClickDef or the Space key, adds Newclicks, shakes eight
 * cameras and plays particles and a sound. Once haveClickers is set, Update runs the AutoClick
 * coroutine, gated by CanAutoClick, adding clickerClicks about once a second. AddClicks sells a
 * bigger per-click gain at a price that rises with each purchase.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    /// <summary>
    /// Balance added to by clicks and AutoClick, and spent by AddClicks and the shop actions in GM.
    /// </summary>
    public float clicks;
    /// <summary>
    /// Amount one manual click adds; each AddClicks purchase raises it by UpgradeClicks.
    /// </summary>
    public float Newclicks = 0.00001f;
    public float UpgradeClicks = 0.00001f;
    /// <summary>
    /// Price of the next AddClicks purchase; it grows by MoreNeedClicks after each one.
    /// </summary>
    public float NeedClicks = 0.01f;

    /// <summary>
    /// Only matters once haveClickers is true; false while an AutoClick is waiting out its second.
    /// </summary>
    public bool CanAutoClick = true;

    public bool haveClickers;
    /// <summary>
    /// Price of the next clicker income upgrade in GM, with MoreNeedClicksCLICKERS as its growing
    /// step.
    /// </summary>
    public float NeedClicksCLICKERS = 0.05f;
    public float MoreNeedClicksCLICKERS = 0.05f;
    public float clickerClicks = 0.00001f;

    public float MoreNeedClicks = 0.005f;
    public Text CoinText;
    public Text NeedClicksTXT;

    public GameObject UpgradeClickersButton3, UpgradeClickersButton2;

    /// <summary>
    /// All eight are shaken together with the same duration and magnitude on every click and
    /// purchase.
    /// </summary>
    public CameraShake cameraShake, cameraShake2, cameraShake3, cameraShake4, cameraShake5, cameraShake6, cameraShake7, cameraShake8;

    public ParticleSystem ClickParticles, ClickParticles2;

    public ParticleSystem Particles3;

    public NoTextController notxt;

    public AudioSource clickAud;
    public AudioClip Clickaud;

    /// <summary>
    /// Manual click for a UI button; does the same work as the Space key branch in Update.
    /// </summary>
    public void ClickDef()
    {
        clicks += Newclicks;
        SavePlayerPC();
        CoinText.text = "= " + clicks;
        StartCoroutine(cameraShake2.Shake(0.2f, 4f));
        StartCoroutine(cameraShake3.Shake(0.2f, 4f));
        StartCoroutine(cameraShake.Shake(0.2f, 4f));
        StartCoroutine(cameraShake4.Shake(0.2f, 4f));
        StartCoroutine(cameraShake5.Shake(0.2f, 4f));
        StartCoroutine(cameraShake6.Shake(0.2f, 4f));
        StartCoroutine(cameraShake7.Shake(0.2f, 4f));
        StartCoroutine(cameraShake8.Shake(0.2f, 4f));

        ClickParticles.Play();
        ClickParticles2.Play();
        clickAud.PlayOneShot(Clickaud);
    }
    // Start is called before the first frame update
    void Start()
    {
        LoadPlayerPC();
        // Also covers the case where LoadPlayerPC returned early without touching the text.
        CoinText.text = "= " + clicks;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            clicks += Newclicks;
            SavePlayerPC();
            CoinText.text = "= " + clicks;
            StartCoroutine(cameraShake2.Shake(0.2f, 4f));
            StartCoroutine(cameraShake3.Shake(0.2f, 4f));
            StartCoroutine(cameraShake.Shake(0.2f, 4f));
            StartCoroutine(cameraShake4.Shake(0.2f, 4f));
            StartCoroutine(cameraShake5.Shake(0.2f, 4f));
            StartCoroutine(cameraShake6.Shake(0.2f, 4f));
            StartCoroutine(cameraShake7.Shake(0.2f, 4f));
            StartCoroutine(cameraShake8.Shake(0.2f, 4f));

            ClickParticles.Play();
            ClickParticles2.Play();
            clickAud.PlayOneShot(Clickaud);
        }
        // Refreshed every frame so changes made by GM or AutoClick show without their own text
        // update.
        CoinText.text = "= " + clicks;
        NeedClicksTXT.text = "- " + NeedClicks;

        // The buttons are swapped every frame while the clicker is owned, so after a load its
        // purchase button stays hidden.
        if (haveClickers == true)
        {
            UpgradeClickersButton3.SetActive(false);
            UpgradeClickersButton2.SetActive(true);

            // The flag is cleared here and set again by AutoClick after one second, so at most
            // one auto-click runs at a time.
            if(CanAutoClick == true)
            {
                StartCoroutine(AutoClick());
                CanAutoClick = false;
            }
        }
    }
    /// <summary>
    /// Adds and saves at once, then waits one second before re-enabling; at the default 0.00001
    /// this gives about 0.00001 clicks per second.
    /// </summary>
    IEnumerator AutoClick()
    {
        clicks += clickerClicks;
        SavePlayerPC();
        yield return new WaitForSeconds(1);
        CanAutoClick = true;
    }

    /// <summary>
    /// With no readable save, the inspector defaults stay; so do the clicker income and the click
    /// upgrade's price step when a save from before they were stored has none.
    /// </summary>
    public void LoadPlayerPC()
    {
        PlayerData data = SaveSystem.LoadPlayer();
        if (data == null)
        {
            return;
        }

        // The other fields are copied as stored, so a zero in the save replaces the inspector
        // default.
        clicks = data.coins;
        Newclicks = data.newclicks;

        CoinText.text = "= " + clicks;

        NeedClicks = data.needClicks;
        UpgradeClicks = data.upgradeClicks;

        haveClickers = data.haveClicker;
        NeedClicksCLICKERS = data.needClicksCLICKERS;
        MoreNeedClicksCLICKERS = data.moreNeedClicksCLICKERS;
        if (data.clickerClicks > 0)
        {
            clickerClicks = data.clickerClicks;
        }
        if (data.moreNeedClicks > 0)
        {
            MoreNeedClicks = data.moreNeedClicks;
        }
    }
    /// <summary>
    /// Writes a full snapshot of the saved fields on every call, then refreshes the balance text.
    /// </summary>
    public void SavePlayerPC()
    {

        SaveSystem.SavePlayer(this);

        CoinText.text = "= " + clicks;
    }
    /// <summary>
    /// No balance check here; AddClicks checks the price first.
    /// </summary>
    public void lessClicks()
    {
        clicks -= NeedClicks;
    }
    /// <summary>
    /// This does not save by itself; GM.BuyClicks saves afterwards.
    /// </summary>
    public void AddClicks()
    {
        if (clicks >= NeedClicks)
        {
            // From the defaults, clicks at 0.01 buys: Newclicks becomes 0.00002, clicks drop by
            // 0.01, the next price is 0.015 and the step becomes 0.025.
            Newclicks += UpgradeClicks;
            lessClicks();
            StartCoroutine(cameraShake2.Shake(0.2f, 4f));
            StartCoroutine(cameraShake3.Shake(0.2f, 4f));
            StartCoroutine(cameraShake.Shake(0.2f, 4f));
            StartCoroutine(cameraShake4.Shake(0.2f, 4f));
            StartCoroutine(cameraShake5.Shake(0.2f, 4f));
            StartCoroutine(cameraShake6.Shake(0.2f, 4f));
            StartCoroutine(cameraShake7.Shake(0.2f, 4f));
            StartCoroutine(cameraShake8.Shake(0.2f, 4f));
            Particles3.Play();
            // Raised after it is added above, so each purchase uses the step set by the previous
            // one.
            UpgradeClicks += 0.00001f;
            NeedClicks += MoreNeedClicks;
            MoreNeedClicks += 0.02f;
            clickAud.PlayOneShot(Clickaud);
        }
        // Refused when the balance is below the price.
        else
        {
            notxt.Animation();
            // Same shake and particles as a purchase, but without the click sound.
            StartCoroutine(cameraShake2.Shake(0.2f, 4f));
            StartCoroutine(cameraShake3.Shake(0.2f, 4f));
            StartCoroutine(cameraShake.Shake(0.2f, 4f));
            StartCoroutine(cameraShake4.Shake(0.2f, 4f));
            StartCoroutine(cameraShake5.Shake(0.2f, 4f));
            StartCoroutine(cameraShake6.Shake(0.2f, 4f));
            StartCoroutine(cameraShake7.Shake(0.2f, 4f));
            StartCoroutine(cameraShake8.Shake(0.2f, 4f));
            Particles3.Play();
        }
    }

    /// <summary>
    /// Feedback that GM plays after its purchases: the eight shakes, the click sound and all three
    /// particle systems.
    /// </summary>
    public void Shake()
    {
        StartCoroutine(cameraShake2.Shake(0.2f, 4f));
        StartCoroutine(cameraShake3.Shake(0.2f, 4f));
        StartCoroutine(cameraShake.Shake(0.2f, 4f));
        StartCoroutine(cameraShake4.Shake(0.2f, 4f));
        StartCoroutine(cameraShake5.Shake(0.2f, 4f));
        StartCoroutine(cameraShake6.Shake(0.2f, 4f));
        StartCoroutine(cameraShake7.Shake(0.2f, 4f));
        StartCoroutine(cameraShake8.Shake(0.2f, 4f));

        clickAud.PlayOneShot(Clickaud);

        Particles3.Play();
        ClickParticles.Play();
        ClickParticles2.Play();
    }
}
