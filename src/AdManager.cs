using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour
{
    // Let's us know if we picked the rewarded ad or not
    // So we can later do "anything" that we wanted to do
    public byte RewardState=0;
    public byte FadeState=0;
    public bool IsAdShowing=false;
    public bool IsRewardPending=false;
    public Text FadeText;
    public Color FadeColor;

    // This is the Game ID (Android or iOS), check the Unity Console
    public string gameID;

    void Awake ()
    {
        Advertisement.Initialize (gameID, false);
    }

	// Update is called once per frame
	void Update ()
    {
        if(FadeState==1)
        {
            FadeColor.a = 1f;
            FadeState=2;
        }

        if(FadeState==2)
        {
            FadeColor.a-=0.01f;
        }

        FadeText.color = FadeColor;

        if (FadeColor.a <= 0f)
        {
            FadeState = 0;
        }
    }

    public void PlayAd ()
    {
        ShowAd ("video");
    }

    public void PlayRewardedAd ()
    {
        RewardState=1;
        ShowAd("rewardedVideo");
    }

    void ShowAd (string zoneID)
    {
        ShowOptions options = new ShowOptions ();
        
        options.resultCallback = HandleShowResult;

        Advertisement.Show (zoneID, options);
    }

    // This is used for running code after the ad showed up
    public void HandleShowResult (ShowResult result)
    {
        switch (result)
        {
        // If the user watched the rewarded ad till the end, mark the reward as earned
        case ShowResult.Finished:
            if (RewardState==1)
                RewardState=2;
            break;

        // If the user skipped the ad, no reward
        case ShowResult.Skipped:
            RewardState=0;
            break;

        // If the rewarded ad failed, drop the reward and show the fading message
        case ShowResult.Failed:
            if (RewardState==1)
            {
                RewardState=0;
                FadeState=1;
            }
            break;
        }
    }

}
