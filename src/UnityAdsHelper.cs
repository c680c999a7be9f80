/*
 * Shows a Unity Ads video and passes only a Finished result on, to callback_script and to
 * koleso.Instance alike, so both must be set before an ad ends.
 */
using UnityEngine.Advertisements;

public class UnityAdsHelper {

    public static Job callback_script;

    public static bool isReady()
    {
        return Advertisement.IsReady();
    }
    public static void ShowAd()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = result;
        Advertisement.Show(options);
    }
    //видео досмотрено: каждый сам проверяет, его ли это реклама
    static void result(ShowResult r)
    {
        if (r == ShowResult.Finished)
        {
            callback_script.skip_job_ad_complete();
            koleso.Instance.krut_completed();
        }
    }
}
