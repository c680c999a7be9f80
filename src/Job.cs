/*
 * Runs a timed work shift: job() pays the current wage through Money, adds experience and starts a
 * 600-second cooldown that the timers coroutine counts down each second. get_job switches the wage
 * tier when experience allows, and wage, experience and cooldown persist in PlayerPrefs. During
 * the cooldown job() opens a skip window; a rewarded AdColony view, a flagged ad completion or one
 * euro clears the wait through skip_job and ready_to_work. init must run first, since it wires
 * callbacks, loads saved state and starts the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Job : MonoBehaviour {

    public GoogleAnalyticsV3 ga;

    public Text job_timer, exp_t;
    public Button job_b;
    public GameObject skip_window,buy_euro;
    public Button skip_ad;
    public Text[] exp_job, zarp_job;

    private Windows windows;
    /// <summary>
    /// last_t is the cooldown left in seconds; can_job is 1 when a shift may start and 0 otherwise.
    /// </summary>
    private int last_t, can_job, exp;
    private const int job_time = 600;
    private int zarplata;
    /// <summary>
    /// exp_req and zarp are parallel by tier, so tier 3 needs 100 experience and pays 8.
    /// </summary>
    private int[] exp_req = { 0, 20, 50, 100, 300, 1000, 5000 };
    private int[] zarp = { 5, 6, 7, 8, 10, 15, 20 };

    bool ok;
    bool skip_job_ready;
    string zoneID = "YOUR_ADCOLONY_ZONE_ID";

    public void init()
    {
        AdColony.OnVideoFinished = OnVideoFinished;
        AdColony.OnV4VCResult = OnV4VCResult;

        AdColony.Configure("version:1.4,store:google", "YOUR_ADCOLONY_APP_ID", zoneID);

        windows = GetComponent<Windows>();
        UnityAdsHelper.callback_script = this;
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run has no cooldown, no
        // experience and a zero wage.
        last_t = PlayerPrefs.GetInt("last_job");
        exp = PlayerPrefs.GetInt("exp");
        exp_t.text = exp.ToString();
        zarplata = PlayerPrefs.GetInt("my_work");
        for (int i=0,p=exp_job.Length; i < p; i++)
        {
            exp_job[i].text = exp_req[i].ToString();
            zarp_job[i].text = "$"+zarp[i].ToString();
        }
        // A nonzero saved remainder leaves can_job at 0, so the coroutine resumes the countdown.
        if (last_t == 0)
        {   
            can_job = 1;
        }
        
        StartCoroutine("timers");
    }
    void OnV4VCResult(bool success, string name, int amount)
    {
        if (success)
        {
            skip_job();
        }

    }
    void OnVideoFinished(bool ad_shown)
    {
        ga.LogEvent("ads", "adcolony", "completed", 1);
    }
    public void get_job(int id)
    {
        // id must be 0 to 6; with 60 experience, id 2 (needs 50) sets the wage to 7, while id 3 is
        // refused.
        if (exp >= exp_req[id])
        {
            ga.LogEvent("job", "get_job", id.ToString(), 1);
            zarplata = zarp[id];
            PlayerPrefs.SetInt("my_work", zarplata);
            Toast.show("Ok");
        }
        else {
            Toast.show(SmartLocalization.LanguageManager.Instance.GetTextValue("need_exp") + " " + exp_req[id]);
        }
    }

    public void job()
    {
        if (can_job == 1)
        {
            can_job = 0;
            ga.LogEvent("job", "work", zarplata.ToString(), 1);
            Money.update_money(zarplata);
            // Wages of 10 or more, tiers 4 to 6, earn 2 experience per shift.
            if (zarplata < 10) exp++; else exp += 2;
            PlayerPrefs.SetInt("exp", exp);
            exp_t.text = exp.ToString();
            PlayerPrefs.SetInt("last_job", job_time);
            last_t = job_time;
        }
        else
        {
            open_skip_wind();
        }
    }
    void open_skip_wind()
    {
        // The skip button is enabled only if either ad network has a video ready, but the window
        // opens either way.
        ok = false;
        if (UnityAdsHelper.isReady())
        {
            ok = true;
        }
        else 
        if (AdColony.IsV4VCAvailable(zoneID))
        {
            ok = true;
        }
        else
        {
            ga.LogEvent("ads", "not_ready", "video", 1);
        }
        skip_ad.interactable = ok;
        windows.open(skip_window);
    }
    public void skip_job_ad()
    {
        // Set before showing so skip_job_ad_complete accepts the finished Unity ad; cleared again
        // if neither network is ready.
        skip_job_ready = true;
        if (UnityAdsHelper.isReady())
        {
            UnityAdsHelper.ShowAd();
        }
        else {
            if (AdColony.IsV4VCAvailable(zoneID))
            {
                AdColony.ShowV4VC(false, zoneID);
            }
            else
            {
                skip_job_ready = false;
                ga.LogEvent("ads", "not_ready", "video", 1);
                skip_ad.interactable = false;
            }
            }
    }
    public void skip_job_ad_complete()
    {
        if (skip_job_ready)
        {
            ga.LogEvent("ads", "unity", "completed", 1);
            skip_job();
        }
    }
    public void skip_job_euro()
    {
        // When the euro charge is refused, the buy-euro window opens instead of skipping.
        if (Money.update_euro(-1))
        {
            skip_job();
        }
        else
        {
            windows.open(buy_euro);
        }
    }
    void skip_job()
    {
        Debug.Log("skip");
        ready_to_work();
        windows.close();
    }
    void ready_to_work()
    {
        last_t = 0;
                can_job = 1;
                PlayerPrefs.SetInt("last_job",0);
    }

    IEnumerator timers()
    {
        while(true)
        {
            // The countdown only advances while this coroutine runs, so time with the game closed
            // does not count.
            if (last_t > 0 && can_job == 0)
            {
               last_t--;
               if (last_t <= 0)
               {
                    ready_to_work();

                }
                // Saving only on whole minutes means a restart resumes from the last multiple of
                // 60: quitting at 545 seconds restores 600.
                if (last_t % 60 == 0)
                {
                    PlayerPrefs.SetInt("last_job", last_t);
                }
            }
            job_timer.text = MyTimer.format(last_t);
            yield return new WaitForSeconds(1f);
        }
    }
}
