/// <summary>
/// On a click relayed by SAOnClickAction, asks the SALevelLoader singleton to load the level named
/// in levelName.
/// </summary>
public class SALoadedSceneOnClick : SAOnClickAction 
{
	public string levelName;
	
	protected override void OnClick()
	{
		SA_Singleton<SALevelLoader>.instance.LoadLevel(levelName);
	}
}
