/*
 * Scores the PC as the product of five saved part levels, each plus one, stores it as "power" and
 * shows it.
 */
using UnityEngine;
using UnityEngine.UI;
public class p_4dmark : MonoBehaviour {
    public Text score;

    void Start() {

    }
    public void open()
    {
        int p = (PlayerPrefs.GetInt("pr") + 1)
            * (PlayerPrefs.GetInt("vk") + 1)
            * (PlayerPrefs.GetInt("zd") + 1)
            * (PlayerPrefs.GetInt("op") + 1)
            * (PlayerPrefs.GetInt("inter") + 1);
        PlayerPrefs.SetInt("power", p);
        score.text = p.ToString();
    }
}
