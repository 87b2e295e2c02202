/*
 * Holds the static score shared by enemies and HighScore, resets it to zero at start, and shows it
 * each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {
    public static int score;

    private Text text;
    
    public void Start()
    {
        score = 0;
        text = GetComponent<Text>();

    }

    void Update()
    {
        text.text = "Score: " + score;
    }
}
