// The scene, wired the way the inspector would wire it; the host sends it clicks and animation events.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the objects by hand; only those made through add go into objects, so the analytics object
/// and the Text, Button and Animator holders can't be named by a typed line.
/// </summary>
public class Scene {
    // the objects that typed lines name
    public Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    public Main main;
    public Money money;
    public Toast toast;
    public Job job;
    public Shop shop;
    public Race race;
    public koleso koleso;
    public p_4dmark mark;

    public Scene() {
        // Clears coroutines, next-frame actions and pending screen changes and sets the clock to
        // 0, so each new Scene, as every test builds one, starts with none of the last one's.
        Engine.reset();
        GoogleAnalyticsV3 ga = new GameObject("analytics").AddComponent<GoogleAnalyticsV3>();
        money = add<Money>("money");
        money.money_t = text("money");
        money.euro_t = text("euro");
        toast = add<Toast>("toast");
        toast.text = text("toast");

        job = add<Job>("job");
        // A line sent to job reaches both Job and Windows, since SendMessage tries every component
        // of the object.
        job.gameObject.AddComponent<Windows>();
        job.ga = ga;
        job.job_timer = text("job_timer");
        job.exp_t = text("exp");
        job.job_b = button("job_b");
        job.skip_window = anim("skip_window").gameObject;
        job.buy_euro = anim("buy_euro").gameObject;
        job.skip_ad = button("skip_ad");
        job.exp_job = texts("exp_job");
        job.zarp_job = texts("zarp_job");

        main = add<Main>("main");
        main.job = job;
        // Each name doubles as a PlayerPrefs key, because Main.draw_pc reads a part's level by its
        // object's name.
        main.parts = new[] { "pr", "vk", "mp", "dvd", "zd", "op", "bp", "inter" }.Select(n => new GameObject(n)).ToArray();
        main.pc = new GameObject("pc");
        main.screen = new GameObject("screen");
        main.screen.SetActive(false);

        shop = add<Shop>("shop");
        shop.ga = ga;
        shop.category = new GameObject("category");
        shop.category.SetActive(false);
        shop.menu = new GameObject("menu");
        shop.title_name = text("title_name");
        shop.tovar_name = texts("tovar_name");
        shop.tovar_price = texts("tovar_price");
        shop.confirm_tovar = text("confirm_tovar");
        shop.confirm_window = anim("confirm_window");

        race = add<Race>("race");
        race.ga = ga;
        race.menu_buy = new GameObject("menu_buy");
        race.menu_race = new GameObject("menu_race");
        race.anim = anim("race_track");
        race.race = race.anim.gameObject;

        koleso = add<koleso>("koleso");
        koleso.ga = ga;
        koleso.anim_koleso = anim("koleso_wheel");
        mark = add<p_4dmark>("4dmark");
        mark.score = text("score");

        // Start is sent only once every field is wired, since Money.Start writes into money_t and
        // Main.Start calls job.init.
        foreach (GameObject g in objects.Values) g.SendMessage("Start");
        Engine.frame();
    }

    // "<object> <method> [number]" or "wait <seconds>", then a frame
    public void send(string line) {
        // A blank line leaves w empty, so w[0] throws and the host prints the message.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Numbers are passed as int, so "job get_job 1" finds a method taking one int; "wait 119"
        // resumes every coroutine due within the next 119 seconds.
        if (w[0] == "wait") Engine.advance(float.Parse(w[1]));
        else objects[w[0]].SendMessage(w[1], w.Skip(2).Select(a => (object)int.Parse(a)).ToArray());
        // A frame follows every line, so an ad result queued with Engine.later is delivered within
        // the same line that showed the ad.
        Engine.frame();
    }

    T add<T>(string name) where T : Component, new() {
        T c = new GameObject(name).AddComponent<T>();
        objects[name] = c.gameObject;
        return c;
    }
    static Text text(string name) { return new GameObject(name).AddComponent<Text>(); }
    static Text[] texts(string name) { return Enumerable.Range(0, 7).Select(i => text(name + i)).ToArray(); }
    static Button button(string name) { return new GameObject(name).AddComponent<Button>(); }
    static Animator anim(string name) { return new GameObject(name).AddComponent<Animator>(); }
}
