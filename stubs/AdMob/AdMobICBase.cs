// Stand-in for the AdMob ad plug-in (an ad service, not rebuilt): only the key enum; no ad is ever
// shown.
namespace AdMob
{
    public class AdMobICBase
    {
        public enum Key
        {
            BanerForLowMoney
        }
    }
}
