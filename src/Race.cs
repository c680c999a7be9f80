/*
 * Sells a car for $100 and, once owned, lets the player stake $20 on a race: play() rolls the
 * result up front and hands it to the Animator, and win() later pays $35 on a win before returning
 * to the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class Race : MonoBehaviour {

    public GoogleAnalyticsV3 ga;

    public GameObject menu_buy, menu_race,race;
    public Animator anim;
    /// <summary>
    /// completed is false only from a paid play() until the next open().
    /// </summary>
    public bool completed = true;
    bool ok;

    public static Race Instance;

    void Start() {
        Instance = this;
    }
    public void open()
    {
        completed = true;
        if (PlayerPrefs.GetInt("car") == 1)
        {
            menu_race.SetActive(true);
            menu_buy.SetActive(false);
        } else {
            menu_race.SetActive(false);
            menu_buy.SetActive(true);
        }

    }
    public void buy()
    {
        if (Money.update_money(-100))
        {
            PlayerPrefs.SetInt("car", 1);
            Toast.show("Ok");
            open();
        } else
        {
            Toast.show(SmartLocalization.LanguageManager.Instance.GetTextValue("need_money")+": $100");
        }
    }
    public void play()
    {
        if (Money.update_money(-20))
        {
            completed = false;
            menu_race.SetActive(false);
            // Random.Range on ints excludes the maximum, so rolls run 1 to 99 and 1 to 54 win: 54
            // in 99, about 55%.
            ok = Random.Range(1, 100) < 55;
            anim.SetBool("win", ok);
            anim.SetTrigger("start");
        } else
        {
            Toast.show(SmartLocalization.LanguageManager.Instance.GetTextValue("need_money") + ": $20");
        }
    }
    public void win()
    {
        if (ok)
        {
            Money.update_money(35);
            Toast.show("+$35");
        }
        else
        {
            Toast.show("-$20");
        }
        open();
    }
}
