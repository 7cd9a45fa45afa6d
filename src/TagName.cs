/// <summary>
/// Tag names held as constants so every tag comparison uses one spelling; Untagged, Respawn,
/// Finish, EditorOnly, MainCamera, Player and GameController are Unity's built-in tags, while the
/// others must also be defined in the project's tag list.
/// </summary>
public static class TagName
{
    public const string ADFURIKUN_UTILITY = "AdfurikunUtility";
    public const string EDITOR_ONLY = "EditorOnly";
    public const string GAME_CONTROLLER = "GameController";
    public const string INVALID_COLOR = "InvalidColor";
    public const string MAIN_CAMERA = "MainCamera";
    public const string MAIN_MANAGER = "MainManager";
    public const string PLAYER = "Player";
    public const string RESPAWN = "Respawn";
    public const string UNTAGGED = "Untagged";
    public const string UICAMERA = "UICamera";
    public const string FINISH = "Finish";
    public const string EFFECT_CAMERA = "EffectCamera";
}
