using UnityEngine;
using UnityEngine.UI;

public class SceneManager : MonoBehaviour
{
    public string SponsorURL;
    public enum SceneLoadType {Instant, Async, Additive};
    public SceneLoadType TypeOfSceneLoading;
    public string sceneName;

    /// <summary>
    /// Loads a scene according to TypeOfSceneLoading.
    /// </summary>
    public void LoadLevel()
    {
        switch (TypeOfSceneLoading)
        {
                // Loading the scene instantly
            case SceneLoadType.Instant:
                Application.LoadLevel(sceneName);                
                break;

                // Loading the scene at build index 1
            case SceneLoadType.Async:
                // The Async option ignores sceneName and always loads the scene at build index 1,
                // using a blocking load.
                Application.LoadLevel(1);                
                break;

                // Loading Additive Scenes additive to the current scene
            case SceneLoadType.Additive:
                Application.LoadLevelAdditive(sceneName);
                break;
        }
    }

    public void ClickedSponsor()
    {
        Application.OpenURL(SponsorURL);
    }

}
