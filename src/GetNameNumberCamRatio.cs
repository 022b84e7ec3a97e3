using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// On the level camera: reads the world name and the level number from the scene's name, e.g.
/// "City_Level_7" gives "City" and 7. MainCamPlayScreen reads both, then removes this script.
/// </summary>
public class GetNameNumberCamRatio : MonoBehaviour
{

	public string levellName;
	public int levelNumber;

	void Start ()
	{
		string sceneName = SceneManager.GetActiveScene ().name;
		int split = sceneName.LastIndexOf ("_Level_");
		levellName = sceneName.Substring (0, split);
		levelNumber = int.Parse (sceneName.Substring (split + "_Level_".Length));
	}
}
