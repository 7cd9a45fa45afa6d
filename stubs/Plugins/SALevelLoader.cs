// Stand-in for the Android Native plug-in's SALevelLoader: loads the named scene.
using UnityEngine.SceneManagement;

public class SALevelLoader : SA_Singleton<SALevelLoader>
{
	public void LoadLevel(string levelName)
	{
		SceneManager.LoadScene(levelName);
	}
}
