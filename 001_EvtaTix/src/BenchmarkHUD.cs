/*
 * Holds the benchmark overlay's text fields so they can be switched as a group: one method shows
 * or hides the FPS and module lines, the other puts a loading placeholder in every stat line.
 */
using UnityEngine;
using UnityEngine.UI;

public class BenchmarkHUD : MonoBehaviour {
    public Text fpsText;
    public Text minFPSText;
    public Text maxFPSText;
    public Text avgText;
    public Text moduleText;
    public Text drawCallRendText;
    public Text drawCallSpriteText;
    public Text drawCallImageText;

    public void ShowDisplay(bool active) {
        avgText.enabled = active;
        fpsText.enabled = active;
        moduleText.enabled = active;
        maxFPSText.enabled = active;
        minFPSText.enabled = active;
    }

    /// <summary>
    /// Leaves moduleText untouched, so the module name stays on screen while the stats reload.
    /// </summary>
    public void SetLoadingText() {
        fpsText.text = "Loading...";
        avgText.text = "Loading...";
        minFPSText.text = "Loading...";
        maxFPSText.text = "Loading...";
        drawCallRendText.text = "Loading...";
        drawCallSpriteText.text = "Loading...";
        drawCallImageText.text = "Loading...";
    }
}
