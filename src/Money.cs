/*
 * Holds the dollar and euro balances in PlayerPrefs and shows each on its Text; the static calls
 * use the instance that Start sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class Money : MonoBehaviour {

    public Text money_t, euro_t;
    static Money Instance;

    void Start() {
        Instance = this;
        update_money(0);
        update_euro(0);
    }
    public static bool update_money(int d)
    {
        return update("money", d, Instance.money_t);
    }
    public static bool update_euro(int d)
    {
        return update("euro", d, Instance.euro_t);
    }
    //в минус не уходим
    static bool update(string key, int d, Text t)
    {
        int m = PlayerPrefs.GetInt(key) + d;
        // With 3 saved and d = -5, m is -2, so it returns false and nothing is stored or shown.
        if (m < 0) return false;
        PlayerPrefs.SetInt(key, m);
        t.text = m.ToString();
        return true;
    }
}
