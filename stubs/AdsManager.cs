// Stand-in for the game's ad networks: no ad is fetched; each call prints what would show.
using UnityEngine;

public class AdsManager
{
    public static AdsManager Instance = new AdsManager();

    public void ShowBannerAtTop() => Engine.Print("ad: top banner shown");
    public void HideBanner() => Engine.Print("ad: banner hidden");
    public void ShowInterstitial() => Engine.Print("ad: interstitial shown");
    public void ShowAppLovin() => Engine.Print("ad: AppLovin interstitial shown");
    public void ShowUnityAddAndHeyzapp() => Engine.Print("ad: Unity and Heyzap video shown");
    public void ShowUnityHeyzappApplovzzzin() => Engine.Print("ad: Unity, Heyzap and AppLovin ad shown");
}
