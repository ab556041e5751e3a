// Stand-in for the game's ads service: prints what it would show and shows nothing, with no network.
using UnityEngine;

public class OBMENOAdsManager : MonoBehaviour
{
    public static OBMENOAdsManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ShowPopupAd(GameState state) { print("ads: popup " + state); }

    public void ShowAd(GameState state) { print("ads: ad " + state); }

    public void ShowMoreGames() { print("ads: more games"); }

    public void Share() { print("ads: share"); }
}
