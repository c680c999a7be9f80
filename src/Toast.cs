/*
 * Shows a message on a single Text, through the instance that Start stores.
 */
using UnityEngine;
using UnityEngine.UI;

public class Toast : MonoBehaviour {

    public Text text;
    static Toast Instance;

    void Start() {
        Instance = this;
    }
    public static void show(string s)
    {
        Instance.text.text = s;
    }
}
