using UnityEngine;

public class Main : MonoBehaviour {

    public static Main Instance;
    public Job job;
    //детали ПК, названы как категории магазина
    public GameObject[] parts;
    public GameObject pc, screen;

    void Start() {
        Instance = this;
        job.init();
        draw_pc();
    }
    public void draw_pc()
    {
        foreach (GameObject g in parts)
        {
            // Part names double as PlayerPrefs keys; a level of 0 hides the part.
            g.SetActive(PlayerPrefs.GetInt(g.name) != 0);
        }
        //собранный ПК
        pc.SetActive(PlayerPrefs.GetInt("ok") == 1);
    }
    //экран ПК, на нем программы
    public void run_pc(bool on)
    {
        screen.SetActive(on);
    }
}
