/*
 * Runs an ad-funded prize wheel: krutit shows a Unity ad if one is ready, krut_completed picks a
 * random sector and animates the wheel to it, and prize pays that sector in dollars or euros.
 */
using UnityEngine;

public class koleso : MonoBehaviour {
    public GoogleAnalyticsV3 ga;

    public static koleso Instance;
    public Animator anim_koleso;
    /// <summary>
    /// True only after krutit started an ad, so krut_completed ignores completions otherwise.
    /// </summary>
    bool is_ready;

    private int win;
    void Start() {
        Instance = this;
    }
    public void krutit()
    {
        if (UnityAdsHelper.isReady())
        {
            UnityAdsHelper.ShowAd();
            is_ready = true;
        }
        else
        {
            is_ready = false;
            Toast.show(SmartLocalization.LanguageManager.Instance.GetTextValue("no_ads"));
        }
    }
    public void krut_completed()
    {
        if (is_ready)
        {
            // The int overload excludes the maximum, giving sectors 0 to 5 with equal odds.
            win = Random.Range(0, 6);
            anim_koleso.SetTrigger("reset");
            anim_koleso.SetInteger("win", win);
            ga.LogEvent("game", "koleso", "win", win);
        }
    }
    public void prize()
    {
        // Pays from the last stored sector; 2 and 5 pay euros, the others dollars.
        switch (win)
        {
            case 0:
                Toast.show("+$5");
                Money.update_money(5);
                break;
            case 1:
                Toast.show("+$15");
                Money.update_money(15);
                break;
            case 2:
                Toast.show("+€5");
                Money.update_euro(5);
                break;
            case 3:
                Toast.show("+$10");
                Money.update_money(10);
                break;
            case 4:
                Toast.show("+$20");
                Money.update_money(20);
                break;
            case 5:
                Toast.show("+€10");
                Money.update_euro(10);
                break;
        }
    }
}
