/*
 * Drives a fresh Scene with the same lines the console host reads and checks the texts, active
 * flags, Animator values and saved prefs that result. play wipes PlayerPrefs and its file, turns
 * both ad networks' videos back on and seeds prefs before building the Scene, so every Start sees
 * only the seeded save. Random outcomes, of a race or the wheel, are read back from the Animator
 * instead of being fixed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// one class: the scene lives in statics, so the tests run one after another
public class GameTests {
    /// <summary>
    /// Same order as Main.parts in Scene, so keys[i] is the pref of parts[i].
    /// </summary>
    static readonly string[] keys = { "pr", "vk", "mp", "dvd", "zd", "op", "bp", "inter" };

    // a new game: prefs cleared, videos on, then the scene as the host builds it
    static Scene play(params (string key, int value)[] prefs) {
        PlayerPrefs.DeleteAll();
        Advertisement.videoAvailable = AdColony.videoAvailable = true;
        foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
        return new Scene();
    }
    static void send(Scene s, params string[] lines) {
        foreach (string l in lines) s.send(l);
    }
    /// <summary>
    /// Gives null for a parameter that was never set, which tests use to check that an animation
    /// never ran.
    /// </summary>
    static object anim(Animator a, string name) {
        a.values.TryGetValue(name, out object v);
        return v;
    }

    [Fact]
    public void start_picks_up_saved_game() {
        Scene s = play(("money", 50), ("exp", 7), ("my_work", 6), ("last_job", 120), ("pr", 2));
        Assert.Equal("50", s.money.money_t.text);
        Assert.Equal("7", s.job.exp_t.text);
        // MyTimer.format(119): 119 / 60 = 1 and 119 % 60 = 59, so "01:59".
        Assert.Equal("01:59", s.job.job_timer.text);
        // parts[0] is pr, saved as 2, so draw_pc shows it; vk was never saved and reads 0.
        Assert.True(s.main.parts[0].activeSelf);
        Assert.False(s.main.parts[1].activeSelf);
        // After the 119 seconds the job runs and pays 6, so 50 becomes 56.
        send(s, "wait 119", "job job");
        Assert.Equal("56", s.money.money_t.text);
    }

    [Fact]
    public void get_job_sets_salary() {
        Scene s = play(("exp", 20));
        send(s, "job get_job 1", "job job");
        Assert.Equal("Ok", s.toast.text.text);
        Assert.Equal("6", s.money.money_t.text);
    }

    [Fact]
    public void work_pays_and_cools_down() {
        Scene s = play();
        send(s, "job get_job 0", "job job");
        Assert.Equal("5", s.money.money_t.text);
        Assert.Equal("1", s.job.exp_t.text);
        send(s, "wait 1");
        // One second in, the timer shows format(599), so the cooldown is 600 seconds.
        Assert.Equal("09:59", s.job.job_timer.text);
        // 599 more seconds end it: the timer reads 00:00, the second job pays 5 more and the skip
        // window never opens.
        send(s, "wait 599", "job job");
        Assert.Equal("00:00", s.job.job_timer.text);
        Assert.Equal("10", s.money.money_t.text);
        Assert.Null(anim(s.job.skip_window.GetComponent<Animator>(), "opened"));
    }

    [Fact]
    public void ad_skips_cooldown() {
        Scene s = play();
        // The second job falls in the cooldown; the ad result comes on the frame ending the skip
        // line, so the next job pays 5 + 5.
        send(s, "job get_job 0", "job job", "job job", "job skip_job_ad");
        Assert.Equal(2, anim(s.job.skip_window.GetComponent<Animator>(), "opened"));
        send(s, "job job");
        Assert.Equal("10", s.money.money_t.text);
    }

    [Fact]
    public void euro_skips_cooldown() {
        Scene s = play(("euro", 1));
        send(s, "job get_job 0", "job job", "job job", "job skip_job_euro", "job job");
        Assert.Equal("0", s.money.euro_t.text);
        Assert.Equal("10", s.money.money_t.text);
    }

    [Fact]
    public void shop_shows_category_and_menu() {
        Scene s = play();
        send(s, "shop open_category 1");
        Assert.True(s.shop.category.activeSelf);
        Assert.False(s.shop.menu.activeSelf);
        Assert.Equal("Video card", s.shop.title_name.text);
        Assert.Equal("Radeon 500mhz 400w", s.shop.tovar_name[0].text);
        Assert.Equal("$15000", s.shop.tovar_price[6].text);
        send(s, "shop open_category -1");
        Assert.True(s.shop.menu.activeSelf);
        Assert.False(s.shop.category.activeSelf);
    }

    [Fact]
    public void buy_takes_price_and_draws_part() {
        Scene s = play(("money", 100));
        // Cancel buys nothing; confirm takes 25 of the 100 and saves pr as 2 for item 1, and
        // draw_pc then shows the part.
        send(s, "shop open_category 0", "shop buy 1", "shop cancel");
        Assert.Equal(0, PlayerPrefs.GetInt("pr"));
        send(s, "shop buy 1", "shop confirm");
        Assert.Equal("Intel 1.8ghz s775", s.shop.confirm_tovar.text);
        Assert.Equal("75", s.money.money_t.text);
        Assert.Equal(2, PlayerPrefs.GetInt("pr"));
        Assert.True(s.main.parts[0].activeSelf);
    }

    [Fact]
    public void build_then_run_pc() {
        Scene s = play(("money", 85));
        // Item 0 of all eight categories costs 85 together, since the balance ends at 0.
        for (int c = 0; c < 8; c++) send(s, "shop open_category " + c, "shop buy 0", "shop confirm");
        Assert.Equal("0", s.money.money_t.text);
        send(s, "shop build");
        Assert.True(s.main.pc.activeSelf);
        Assert.Equal("Ok", s.toast.text.text);
        Assert.False(s.main.screen.activeSelf);
        // The first build assembles the PC; a second one, with it built, turns on the screen.
        send(s, "shop build");
        Assert.True(s.main.screen.activeSelf);
    }

    [Theory]
    [InlineData("inter=0", "Not all parts are bought")]
    [InlineData("pr=2", "Processor does not fit")]
    [InlineData("op=3", "Motherboard does not fit")]
    [InlineData("pr=2 mp=2 op=5", "Motherboard does not fit")]
    [InlineData("vk=2", "Power supply does not fit")]
    public void build_refuses_misfits(string change, string message) {
        // Every part starts at level 1 and the change is written after the Scene is built, since
        // the build reads prefs when it runs.
        Scene s = play(keys.Select(k => (k, 1)).ToArray());
        foreach (string[] p in change.Split(' ').Select(c => c.Split('='))) PlayerPrefs.SetInt(p[0], int.Parse(p[1]));
        send(s, "shop build");
        Assert.Equal(message, s.toast.text.text);
        Assert.Equal(0, PlayerPrefs.GetInt("ok"));
        Assert.False(s.main.pc.activeSelf);
    }

    [Fact]
    public void race_pays_what_animator_shows() {
        Scene s = play(("money", 120));
        send(s, "race open", "race buy");
        Assert.True(s.race.menu_race.activeSelf);
        send(s, "race play");
        Assert.Equal("0", s.money.money_t.text);
        // play puts the outcome in the Animator's win value; 120 less 100 for the car and 20 for
        // the race leaves 0, and a win pays 35.
        bool win = (bool)anim(s.race.anim, "win");
        send(s, "race win");
        Assert.Equal(win ? "35" : "0", s.money.money_t.text);
        Assert.Equal(win ? "+$35" : "-$20", s.toast.text.text);
    }

    [Fact]
    public void wheel_pays_its_prize() {
        Scene s = play();
        send(s, "koleso krutit");
        int win = (int)anim(s.koleso.anim_koleso, "win");
        send(s, "koleso prize");
        // The wheel's win value picks the slot, and each slot pays either dollars or euros, never
        // both.
        Assert.Equal(new[] { 5, 15, 0, 10, 20, 0 }[win].ToString(), s.money.money_t.text);
        Assert.Equal(new[] { 0, 0, 5, 0, 0, 10 }[win].ToString(), s.money.euro_t.text);
    }

    [Fact]
    public void mark_is_product_of_levels() {
        Scene s = play(("pr", 2), ("vk", 3), ("zd", 1), ("op", 1), ("inter", 1), ("mp", 5));
        send(s, "4dmark open");
        Assert.Equal("96", s.mark.score.text);
    }

    [Fact]
    public void unpaid_price_changes_nothing() {
        Scene s = play(("money", 10));
        // Item 2 costs 50, more than the 10 held, so nothing is bought or saved.
        send(s, "shop open_category 0", "shop buy 2", "shop confirm");
        Assert.Equal("Not enough money: $50", s.toast.text.text);
        Assert.Equal(0, PlayerPrefs.GetInt("pr"));
        send(s, "race buy");
        Assert.Equal("Not enough money: $100", s.toast.text.text);
        // With a car saved, play asks its 20 and, refused, leaves the race Animator untouched.
        PlayerPrefs.SetInt("car", 1);
        send(s, "race play");
        Assert.Equal("Not enough money: $20", s.toast.text.text);
        Assert.Null(anim(s.race.anim, "start"));
        Assert.Equal("10", s.money.money_t.text);
        send(s, "job job", "job job", "job skip_job_euro");
        Assert.Equal(1, anim(s.job.buy_euro.GetComponent<Animator>(), "opened"));
        Assert.Equal(2, anim(s.job.skip_window.GetComponent<Animator>(), "opened"));
    }

    [Fact]
    public void job_refusals() {
        Scene s = play();
        send(s, "job get_job 1");
        Assert.Equal("Need experience 20", s.toast.text.text);
        send(s, "job job", "job job");
        Assert.Equal(1, anim(s.job.skip_window.GetComponent<Animator>(), "opened"));
        Assert.Equal("1", s.job.exp_t.text);
    }

    [Fact]
    public void skip_falls_back_to_adcolony_then_off() {
        Scene s = play();
        // With Unity Ads off, only AdColony offers a video, so skip_ad stays usable and the skip
        // still pays the next job.
        Advertisement.videoAvailable = false;
        send(s, "job get_job 0", "job job", "job job");
        Assert.True(s.job.skip_ad.interactable);
        send(s, "job skip_job_ad", "job job");
        Assert.Equal("10", s.money.money_t.text);
        // With both networks off, the next refused job disables skip_ad; forced back on, a skip
        // still changes nothing.
        AdColony.videoAvailable = false;
        send(s, "job job");
        Assert.False(s.job.skip_ad.interactable);
        s.job.skip_ad.interactable = true;
        send(s, "job skip_job_ad", "job job");
        Assert.False(s.job.skip_ad.interactable);
        Assert.Equal("10", s.money.money_t.text);
    }

    [Fact]
    public void wheel_without_video_spins_nothing() {
        Scene s = play();
        Advertisement.videoAvailable = false;
        // The wheel needs a Unity Ads video; with none it only shows a toast and sets no Animator
        // value.
        send(s, "koleso krutit");
        Assert.Equal("No video now", s.toast.text.text);
        Assert.Empty(s.koleso.anim_koleso.values);
    }
}
