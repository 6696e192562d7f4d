// Stand-in for the AdMob plug-in, an ad service: nothing is loaded or shown, it counts the interstitials asked for.
public class AdmobAd
{
    static AdmobAd instance = new AdmobAd();

    public int interstitials;

    public static AdmobAd Instance() => instance;

    public void LoadInterstitialAd() => interstitials++;
}
