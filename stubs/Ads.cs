// Stand-in for the game's ad service, which is not rebuilt here: Init shows no ad.
public static class Ads
{
    public static void Init()
    {
    }
}
