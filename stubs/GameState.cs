// Stand-in for the ads service's screens, as OBMENOAdsManager takes them.
public enum GameState { LEVEL_COMPLETE, GAME_PLAY }
