/*
 * Drives the score and game-over UI from Globals.GameStarted. State 1 shows only the live score.
 * State 2 runs GameOverFunction, which saves a new best score, waits a second, counts toward an
 * interstitial ad and shows the end screen. The buttons set the state to 1, and restart also
 * reloads the current scene.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class InGameManager : MonoBehaviour
{
    public Text Score;

    public GameObject ScoreObj;

    public Text FinalScore;

    public GameObject FinalScoreObj;

    public Text BestScore;

    public GameObject BestScoreObj;

    public GameObject TitleImage;

    public GameObject GameOverImage;

    public GameObject ShareButton;

    public GameObject RateButton;

    public GameObject PlayButton;

    public GameObject RestartButton;

    /// <summary>
    /// Limits ad counting to once per scene load, since Update starts GameOverFunction again every
    /// frame while the state is 2.
    /// </summary>
    public int adonce = 0;

    public virtual void Start()
    {
        // Together with the next check, Start maps a state of 2 to 1 and every other state to 0.
        if (2 != Globals.GameStarted)
            Globals.GameStarted = 0;

        if (2 == Globals.GameStarted)
            Globals.GameStarted = 1;
    }

    public virtual void Update()
    {
        Score.text = "Score: " + Globals.Score.ToString();
        FinalScore.text = "Score: " + Globals.Score.ToString();
        BestScore.text = "Best Score: " + PlayerPrefs.GetInt("BestScore").ToString();

        if (Globals.GameStarted == 1)
        {
            ScoreObj.SetActive(true);
            BestScoreObj.SetActive(false);
            FinalScoreObj.SetActive(false);
            TitleImage.SetActive(false);
            GameOverImage.SetActive(false);
            PlayButton.SetActive(false);
            RateButton.SetActive(false);
            RestartButton.SetActive(false);
            ShareButton.SetActive(false);
        }

        if (Globals.GameStarted == 2)
            StartCoroutine(GameOverFunction());
    }

    public virtual IEnumerator GameOverFunction()
    {
        // A tie also writes. With no saved key GetInt returns 0, so the first score is stored.
        if (Globals.Score >= PlayerPrefs.GetInt("BestScore"))
            PlayerPrefs.SetInt("BestScore", Globals.Score);

        yield return new WaitForSeconds(1);

        if (0 == adonce)
        {
            adonce = 1;
            Globals.AdCounter += 1;

            // An interstitial loads on every second game over: the counter goes 1, then 2, which
            // triggers a load and resets it to 0.
            if (Globals.AdCounter >= 2)
            {
                AdmobAd.Instance().LoadInterstitialAd();
                Globals.AdCounter = 0;
            }
        }

        ScoreObj.SetActive(false);
        BestScoreObj.SetActive(true);
        FinalScoreObj.SetActive(true);
        TitleImage.SetActive(false);
        GameOverImage.SetActive(true);
        PlayButton.SetActive(false);
        RateButton.SetActive(true);
        RestartButton.SetActive(true);
        ShareButton.SetActive(true);
    }

    public virtual void PlayButtonClick()
    {
        Globals.GameStarted = 1;
    }

    public virtual void RestartButtonClick()
    {
        Globals.GameStarted = 1;
        Application.LoadLevel(Application.loadedLevel);
    }
}
