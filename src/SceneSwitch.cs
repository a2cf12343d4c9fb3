/*
 * Each public method loads one scene by a fixed name, so UI buttons can call them; each of the
 * five stage names also has a variant ending in AI.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneSwitch : MonoBehaviour
{
    //When buttons are pressed any number of these scenes are loaded.
    public void BastionScene()
    {
        // Loading in the default single mode closes the current scene and destroys its objects.
        SceneManager.LoadScene("BastionScene");
    }
    public void ILScene()
    {
        SceneManager.LoadScene("ILScene");
    }
    public void SkywireScene()
    {
        SceneManager.LoadScene("SkywireScene");
    }
    public void DATBScene()
    {
        SceneManager.LoadScene("DATBScene");
    }
    public void WTScene()
    {
        SceneManager.LoadScene("WTScene");
    }

    /// <summary>
    /// These names must match scenes in the build settings, or the load fails at runtime.
    /// </summary>
    public void BastionSceneAI()
    {
        SceneManager.LoadScene("BastionSceneAI");
    }
    public void ILSceneAI()
    {
        SceneManager.LoadScene("ILSceneAI");
    }
    public void SkywireSceneAI()
    {
        SceneManager.LoadScene("SkywireSceneAI");
    }
    public void DATBSceneAI()
    {
        SceneManager.LoadScene("DATBSceneAI");
    }
    public void WTSceneAI()
    {
        SceneManager.LoadScene("WTSceneAI");
    }



}
