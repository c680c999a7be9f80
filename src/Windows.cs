/*
 * Keeps one animated window open at a time: open first closes the previous one, then sets "opened"
 * to 1; close sets it to 2.
 */
using UnityEngine;

public class Windows : MonoBehaviour {

    bool win_opened;
    Animator w;

    //вкл окно с анимацией
    public void open(GameObject g)
    {
        if (win_opened)
        {
            close();
        }
        win_opened = true;
        w = g.GetComponent<Animator>();
        w.SetInteger("opened", 1);
    }

    //выкл окно с анимацией
    public void close()
    {
        w.SetInteger("opened", 2);
        win_opened = false;
    }
}
