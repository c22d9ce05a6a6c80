/// <summary>
/// Game-wide choices: banner ad size, game account, player slot and which scene to load.
/// </summary>
public enum BannerType
{
    BANNER,
    MEDIUM_RECTANGLE,
    IAB_BANNER,
    LEADERBOARD,
    SMART_BANNER
}

public enum GameAccount
{
	OXO,
	DEVBATCH,
	OXO3D,
	HAPPYBG
};

public enum PlayerPosition
{
    Position1,
    Position2,
    Position3,
};

public enum SceneToLoad
{
    MainMenu,
    LevelSelection,
    GamePlay
};
