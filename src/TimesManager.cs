/*
 * Counts launches in PlayerPrefs to decide when to show the rate-us pop-up on the HUD, and to send
 * launch-milestone events to Firebase Analytics. Start clears two older counter keys, reads the
 * current counter and turns the remote setting into a one-shot flag. It then calls
 * VerifyTimesPlayed, which uses that flag and advances the counter, and LogTimesToFirebase, which
 * keeps its own separate counter.
 */
using Firebase.Analytics;
using UnityEngine;

public class TimesManager : MonoBehaviour
{

    /// <summary>
    /// Holds the stored count as read in Start, before VerifyTimesPlayed advances it.
    /// </summary>
    public int timesPlayed;
    /// <summary>
    /// One-shot request that is set in Start and cleared by VerifyTimesPlayed once the pop-up is
    /// shown.
    /// </summary>
    public bool mustShowRatePopUp;

    // Start is called before the first frame update
    void Start()
    {
        // Each older counter key is deleted once it is found, so its pop-up appears at most once.
        if (PlayerPrefs.HasKey("TimesPlayedCount"))
        {
            PlayerPrefs.DeleteKey("TimesPlayedCount");
            UnitZ.Hud.PopUpRateUs.SetActive(true);
        }

        if (PlayerPrefs.HasKey("TimesPlayedCount_1"))
        {
            PlayerPrefs.DeleteKey("TimesPlayedCount_1");
            UnitZ.Hud.PopUpRateUs.SetActive(true);
        }

        if (PlayerPrefs.HasKey("TimesPlayedCount_2"))
        {
            timesPlayed = PlayerPrefs.GetInt("TimesPlayedCount_2");
        }

        if (RemoteSettings.GetBool("mustShowRatePopUp"))
        {
            // The helper key makes the remote flag fire once: when first seen it is stored as 0,
            // the next launch reads 0, sets the flag and moves it on, and later launches only
            // increment it.
            if (PlayerPrefs.HasKey("mustShowRatePopUp_AUX"))
            {
                if(PlayerPrefs.GetInt("mustShowRatePopUp_AUX") == 0)
                {
                    mustShowRatePopUp = true;
                    Debug.Log("mustShowRatePopUp_TRUE");
                }
                PlayerPrefs.SetInt("mustShowRatePopUp_AUX", PlayerPrefs.GetInt("mustShowRatePopUp_AUX") + 1);
                Debug.Log("mustShowRatePopUpAUX_+1");
            }
            else
            {
                PlayerPrefs.SetInt("mustShowRatePopUp_AUX", 0);
                Debug.Log("mustShowRatePopUpAUX_0");
            }
        }

        // Resetting to 0 while the setting is off lets the flag fire on the first launch after it
        // is turned back on.
        if (!RemoteSettings.GetBool("mustShowRatePopUp"))
        {
            PlayerPrefs.SetInt("mustShowRatePopUp_AUX", 0);
            Debug.Log("mustShowRatePopUp_FALSE");
        }
        // Must run after the flag above is computed, since it reads that flag.
        VerifyTimesPlayed();
        LogTimesToFirebase();
    }

    private void LogTimesToFirebase()
    {
        // The count equals the launch number after the increment, so the 5, 10, 30, 50 and 100
        // events each fire on that launch only.
        if (PlayerPrefs.HasKey("LogTimesPlayed"))
        {
            PlayerPrefs.SetInt("LogTimesPlayed", PlayerPrefs.GetInt("LogTimesPlayed") + 1);
            Debug.Log("BATTLE_UserOpen_" + PlayerPrefs.GetInt("LogTimesPlayed") + "_Times");
            if(PlayerPrefs.GetInt("LogTimesPlayed") == 5)
            {
                FirebaseAnalytics.LogEvent("BATTLE_UserOpen_5_Times");
                Debug.Log("BATTLE_UserOpen_5_Times");
            }
            if (PlayerPrefs.GetInt("LogTimesPlayed") == 10)
            {
                FirebaseAnalytics.LogEvent("BATTLE_UserOpen_10_Times");
                Debug.Log("BATTLE_UserOpen_10_Times");
            }
            if (PlayerPrefs.GetInt("LogTimesPlayed") == 30)
            {
                FirebaseAnalytics.LogEvent("BATTLE_UserOpen_30_Times");
                Debug.Log("BATTLE_UserOpen_30_Times");
            }
            if (PlayerPrefs.GetInt("LogTimesPlayed") == 50)
            {
                FirebaseAnalytics.LogEvent("BATTLE_UserOpen_50_Times");
                Debug.Log("BATTLE_UserOpen_50_Times");
            }
            if (PlayerPrefs.GetInt("LogTimesPlayed") == 100)
            {
                FirebaseAnalytics.LogEvent("BATTLE_UserOpen_100_Times");
                Debug.Log("BATTLE_UserOpen_100_Times");
            }
        }
        else
        {
            // The first launch stores 1 and logs no milestone.
            PlayerPrefs.SetInt("LogTimesPlayed", 1);
            Debug.Log("BATTLE_UserOpen_First_Time");
        }
    }



    // Update is called once per frame
    void Update()
    {
        
    }

    private void VerifyTimesPlayed()
    {
        if (PlayerPrefs.HasKey("TimesPlayedCount_2"))
        {
            // Trace: launch one stores 2, launch two raises it to 3, and launch three finds 3,
            // shows the pop-up and resets to 1, which the else branch then raises to 2. The pop-up
            // therefore repeats every second launch.
            if (PlayerPrefs.GetInt("TimesPlayedCount_2") == 3)
            {
                PlayerPrefs.SetInt("TimesPlayedCount_2", 1);
                UnitZ.Hud.PopUpRateUs.SetActive(true);
            }

            // A remote request shows the pop-up whatever the count is. It also sets the helper key
            // to 1, so it will not read 0 again.
            if (mustShowRatePopUp)
            {
                PlayerPrefs.SetInt("TimesPlayedCount_2", 1);
                UnitZ.Hud.PopUpRateUs.SetActive(true);
                PlayerPrefs.SetInt("mustShowRatePopUp_AUX", 1);
                mustShowRatePopUp = false;
            }
            else
            {
                PlayerPrefs.SetInt("TimesPlayedCount_2", PlayerPrefs.GetInt("TimesPlayedCount_2") + 1);
            }
        }
        else
        {
            PlayerPrefs.SetInt("TimesPlayedCount_2", 2);
        }
    }

}
