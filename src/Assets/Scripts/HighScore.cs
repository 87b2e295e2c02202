/*
 * Shows the stored high score once at start, then each frame saves the shared Score.score to
 * PlayerPrefs whenever it exceeds the stored value.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScore : MonoBehaviour {

    private Text text;

    // Use this for initialization
    void Start () {

        text = GetComponent<Text>();
        text.text = "Highscore: " + PlayerPrefs.GetInt("Highscore", 0).ToString();

    }

    void Update()
    {
        if (Score.score > PlayerPrefs.GetInt("Highscore", 0))
        {
            PlayerPrefs.SetInt("Highscore", Score.score);
        }
    }
}
