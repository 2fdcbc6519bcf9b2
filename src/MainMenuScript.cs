/*
 * Draws the main menu with IMGUI as a small state machine held in estadoAtual. State 0 shows the
 * button column, 10 shows the credits logo and 30 shows the ranking text. Every OnGUI pass sets
 * the shared skin font sizes and draws the title before the current state's controls. The ranking
 * string is built when RANKING is pressed, by parsing the semicolon-separated "scores" value from
 * PlayerPrefs, so it shows the stored list as of that press. START loads mainScene through the
 * loading screen, QUIT closes the application, and BACK returns to state 0.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Script do menu principal
/// </summary>
public class MainMenuScript : MonoBehaviour
{
    public string mainScene;
    public Texture2D logoRemedio;

    int estadoAtual;
    string ranking = string.Empty;

    void Start()
    {
        estadoAtual = 0;
    }

    void OnGUI()
    {
        // GameManager also resizes these shared Utils.skinEspecial styles, so the sizes are set
        // again on every pass here.
        Utils.skinEspecial.label.fontSize = (int)(Utils.H(130));
        Utils.skinEspecial.box.fontSize = (int)(Utils.H(130));
        Utils.skinEspecial.button.fontSize = (int)(Utils.H(40));

        GUI.Box(Utils.Rect(Utils.screenWidth / 2 - Utils.W(430), Utils.H(100), Utils.W(860), Utils.H(150)), "Rark Attack!", Utils.skinEspecial.box);


        switch (estadoAtual)
        {
            case 10: // Credits
                if (logoRemedio != null)
                    GUI.DrawTexture(Utils.Rect(Utils.screenWidth / 2 - Utils.W(250), Utils.H(300), Utils.W(500), Utils.W(500)), logoRemedio);

                // Back
                if (GUI.Button(Utils.Rect(Utils.screenWidth - Utils.W(420), Utils.screenHeight - Utils.H(130), Utils.W(400), Utils.H(120)), "BACK", Utils.skinEspecial.button))
                {
                    SoundManager.Botao();
                    estadoAtual = 0;
                }
                break;
            case 30: //Ranking
                // The ranking box uses a smaller font than the title so five lines fit.
                Utils.skinEspecial.box.fontSize = (int)(Utils.H(60));
                GUI.Box(Utils.Rect(Utils.screenWidth / 2 - Utils.W(350), Utils.H(300), Utils.W(700), Utils.H(580)), ranking, Utils.skinEspecial.box);

                // Back
                if (GUI.Button(Utils.Rect(Utils.screenWidth - Utils.W(420), Utils.screenHeight - Utils.H(130), Utils.W(400), Utils.H(120)), "BACK", Utils.skinEspecial.button))
                {
                    SoundManager.Botao();
                    estadoAtual = 0;
                }
                break;
            case 0:
                if (GUI.Button(Utils.Rect(Utils.screenWidth / 2 - Utils.W(280), Utils.H(300), Utils.W(560), Utils.H(120)), "START!", Utils.skinEspecial.button))
                {
                    StartGame();
                }

                if (GUI.Button(Utils.Rect(Utils.screenWidth / 2 - Utils.W(280), Utils.H(430), Utils.W(560), Utils.H(120)), "RANKING", Utils.skinEspecial.button))
                {
                    SoundManager.Botao();
                    estadoAtual = 30;

                    // With no stored key, only this header is shown.
                    ranking = "Ranking\n\n";
                    if (PlayerPrefs.HasKey("scores"))
                    {
                        string scoresGuardada = PlayerPrefs.GetString("scores");
                        string[] arrParsedScore = scoresGuardada.Split(';');
                        List<int> listScores = new List<int>();
                        int i = 0;
                        for (i = 0; i < arrParsedScore.Length; i++)
                        {
                            listScores.Add(Convert.ToInt32(arrParsedScore[i]));
                        }
                        // The stored order is not relied on; the scores are re-sorted descending
                        // here.
                        listScores.Sort();
                        listScores.Reverse();

                        for (i = 0; i < listScores.Count - 1 && i < 4; i++)
                        {
                            ranking += (i + 1).ToString() + ":\t" + listScores[i].ToString() + '\n';
                        }
                        
                        ranking += (i + 1).ToString() + ":\t" + listScores[i];
                    }
                }

                if (GUI.Button(Utils.Rect(Utils.screenWidth / 2 - Utils.W(280), Utils.H(560), Utils.W(560), Utils.H(120)), "CREDITS", Utils.skinEspecial.button))
                {
                    SoundManager.Botao();
                    estadoAtual = 10;
                }

                if (GUI.Button(Utils.Rect(Utils.screenWidth / 2 - Utils.W(280), Utils.H(690), Utils.W(560), Utils.H(120)), "QUIT", Utils.skinEspecial.button))
                {
                    SoundManager.Botao();
                    Application.Quit();
                }
                break;
        }
    }

    /// <summary>
    /// Plays the click sound and loads mainScene through LoadingScreen.
    /// </summary>
    public void StartGame()
    {
        SoundManager.Botao();
        LoadingScreen.CarregarCenaDiferente(mainScene);
    }
}
