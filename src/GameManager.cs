/*
 * Runs one play session. It spawns waves of asteroids and enemies, accumulates score, draws the
 * HUD or the game-over panel with IMGUI, and records a high-score list in PlayerPrefs when the
 * player dies. Awake publishes the component through the static Instance, and Start launches the
 * SpawnWaves coroutine. PlayerMorreu sets the playerDied flag once. That flag stops score growth,
 * stops the wave loop at its next check, and switches OnGUI from the HUD to the result panel.
 * Scores are stored under the "scores" key as semicolon-separated integers, highest first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

/// <summary>
/// Gerenciador do jogo
/// </summary>
public class GameManager : MonoBehaviour
{
    public Vector3 spawnPosition;
    public int hazardCount = 5;
    public float spawnWait = 0.3f;
    public float waveWait = 3f;
    public GameObject[] enemies;
    public GameObject[] asteroids;
    public string cenaMenu = string.Empty;

    /// <summary>
    /// Pontuação do player
    /// </summary>
    public float score { get; private set; }

    /// <summary>
    /// Instancia do GameManager
    /// </summary>
    public static GameManager Instance { get { return instance; } }

    static GameManager instance;
    bool playerDied;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        playerDied = false;
        StartCoroutine(SpawnWaves());
    }

    void Update()
    {
        if (playerDied == false)
        {
            // Score grows 100 per second of play. Example: a 0.02 s frame adds 2 points.
            score += (Time.deltaTime * 100);

            // A further 100 per second is added while the mobile fire button is not held. A 0.02 s
            // frame without firing therefore adds 4 points in total.
            if (MobileJoystick.isFiring == false)
            {
                score += (Time.deltaTime * 100);
            }

        }
    }

    void OnGUI()
    {
        if (playerDied == false)
        {
            Utils.skinEspecial.box.fontSize = (int)(Utils.H(40));
            GUI.Box(Utils.Rect(Utils.screenWidth - Utils.W(1000), Utils.H(10), Utils.W(390), Utils.H(100)), "Score: " + ((int)score).ToString(), Utils.skinEspecial.box);
            GUI.Box(Utils.Rect(Utils.screenWidth - Utils.W(610), Utils.H(10), Utils.W(300), Utils.H(100)), "Life: " + ((int)Ship.Instance.life).ToString(), Utils.skinEspecial.box);
            // With the default hazardCount of 5, the first wave shows "Wave: 1". Each finished
            // wave raises it by one.
            GUI.Box(Utils.Rect(Utils.screenWidth - Utils.W(310), Utils.H(10), Utils.W(300), Utils.H(100)), "Wave: " + (hazardCount - 4).ToString(), Utils.skinEspecial.box);
        }
        else
        {
            Utils.skinEspecial.box.fontSize = (int)(Utils.H(70));
            GUI.Box(Utils.Rect(Utils.screenWidth / 2 - Utils.W(500), Utils.screenHeight / 2 - Utils.H(300), Utils.W(1000), Utils.H(600)), "Great!\n\nScore\n" + ((int)score).ToString(), Utils.skinEspecial.box);

            Utils.skinEspecial.button.fontSize = (int)(Utils.H(40));
            if (GUI.Button(Utils.Rect(Utils.screenWidth / 2 - Utils.W(490), Utils.screenHeight / 2 + Utils.H(170), Utils.W(280), Utils.H(120)), "MENU", Utils.skinEspecial.button))
            {
                SoundManager.Botao();
                LoadingScreen.CarregarCenaDiferente(cenaMenu);
            }
            if (GUI.Button(Utils.Rect(Utils.screenWidth / 2 + Utils.W(210), Utils.screenHeight / 2 + Utils.H(170), Utils.W(280), Utils.H(120)), "RESTART", Utils.skinEspecial.button))
            {
                SoundManager.Botao();
                LoadingScreen.CarregarCenaDiferente(SceneManager.GetActiveScene().name);
            }
        }
    }

    /// <summary>
    /// Aumenta a pontuação do player
    /// </summary>
    public void IncreaseScore(float amount)
    {
        if (playerDied)
            return;
        score += amount;
    }

    IEnumerator SpawnWaves()
    {
        // This only delays one frame; the while condition below decides whether any wave runs.
        if (playerDied)
            yield return null;

        while (playerDied == false)
        {
            for (int i = 0; i < hazardCount; i++)
            {
                // x is random within [-spawnPosition.x, spawnPosition.x], while y and z stay
                // fixed. Example: spawnPosition.x 6 gives x between -6 and 6.
                Vector3 spawnPos = new Vector3(Random.Range(-1 * spawnPosition.x, spawnPosition.x), spawnPosition.y, spawnPosition.z);

                float porcentagemAsteroids = 75;

                // A roll below 75 picks an asteroid and anything else an enemy, about a 3:1 split.
                // With an empty array that slot spawns nothing but still waits spawnWait.
                float randomPer = Random.Range(0f, 100f);
                if (randomPer < porcentagemAsteroids)
                {
                    if (asteroids.Length > 0)
                        Instantiate(asteroids[Random.Range(0, asteroids.Length)], spawnPos, Quaternion.identity);
                }
                else
                {
                    if (enemies.Length > 0)
                        Instantiate(enemies[Random.Range(0, enemies.Length)], spawnPos, Quaternion.identity);
                }
                yield return new WaitForSeconds(spawnWait);
            }

            // Each wave has one more hazard than the last.
            hazardCount++;
            yield return new WaitForSeconds(waveWait);
        }
    }

    public void PlayerMorreu()
    {
        // The guard keeps repeated death calls from recording the score twice.
        if (playerDied)
            return;
        playerDied = true;

        string scoresGuardar;
        if (PlayerPrefs.HasKey("scores"))
        {
            scoresGuardar = PlayerPrefs.GetString("scores");
            string[] arrParsedScore = scoresGuardar.Split(';');
            List<int> listScores = new List<int>();
            int i = 0;
            for (i = 0; i < arrParsedScore.Length; i++)
            {
                listScores.Add(System.Convert.ToInt32(arrParsedScore[i]));
            }

            // Sorting ascending puts the lowest score first, so with ten or more entries a higher
            // new score replaces the lowest, keeping at most ten.
            listScores.Sort();

            // Example: ten stored scores 5..14 and a new score of 12; 5 is replaced, keeping ten
            // entries.
            if (listScores.Count > 9)
            {
                if ((int)score > listScores[0])
                    listScores[0] = (int)score;
            }
            else
            {
                listScores.Add((int)score);
            }
            // Sorting again and reversing stores highest first. Example: [40, 90, 70] becomes
            // "90;70;40".
            listScores.Sort();
            listScores.Reverse();

            scoresGuardar = string.Empty;
            // Joins with ';' and no trailing separator. The loop leaves i at Count - 1, so the
            // next line appends the last entry.
            for (i = 0; i < listScores.Count - 1; i++)
            {
                scoresGuardar += listScores[i].ToString() + ";";
            }
            scoresGuardar += listScores[i];
        }
        else
        {
            // The first recorded score is stored alone.
            scoresGuardar = ((int)score).ToString();
        }

        PlayerPrefs.SetString("scores", scoresGuardar);
    }
}
