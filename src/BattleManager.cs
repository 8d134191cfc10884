/*
 * Runs a battle's timing in two phases. First comes a spoken start countdown. Then an idle timer
 * ends the fight if too long passes without damage. Damaged refreshes both health readouts,
 * colours them and restarts the idle timer; it runs once when the countdown ends and is public for
 * other callers. EndGame compares the fractions of hp lost, stores the result (plus the loot on a
 * win) in GameVariables and loads the Results scene.
 */
using PixelsoftGames;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class BattleManager : MonoBehaviour
{
    public Text countdown;
    public Text playerDamage;
    public Text opponentDamage;
    /// <summary>
    /// Counts down from 3 seconds. Once it is below 0, Update takes the idle-timer branch on every
    /// later frame.
    /// </summary>
    public float timeToStart = 3;
    public float timeWithNoDamage = 10;
    AudioSource audioSource;
    /// <summary>
    /// count is the digit shown now and last is the previous one, so each clip plays only once per
    /// digit change.
    /// </summary>
    int count;
    int last;
    /// <summary>
    /// Indexed by the displayed digit, which runs from timeToStart rounded up down to 0, so a start
    /// time of 3 needs at least four clips.
    /// </summary>
    public List<AudioClip> countdownClips = new List<AudioClip>();
    /// <summary>
    /// A ten-second grace period before timeWithNoDamage starts draining. Damaged does not reset
    /// it, so it applies once per battle.
    /// </summary>
    float timeBeforeIdleTimer = 10f;

    Player player;
    Opponent opponent;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        player = FindObjectOfType<Player>();
        opponent = FindObjectOfType<Opponent>();
    }
    private void Update()
    {
        if (timeToStart > 0)
        {
            timeToStart -= Time.deltaTime;
            // Floor(t + 1) shows the remaining time rounded up: t = 2.4 shows 3, t = 0.2 shows 1,
            // and on the frame t drops just below 0 it shows 0.
            countdown.text = (Mathf.Floor(timeToStart + 1)).ToString();
            count = Mathf.FloorToInt(timeToStart + 1);
            if (count != last)
            {
                audioSource.clip = countdownClips[count];
                audioSource.Play();
                last = count;
            }
            // This runs on the same frame the 0 clip starts, so both fighters begin together and
            // the health readouts appear.
            if (timeToStart < 0)
            {
                player.start();
                opponent.start();
                Damaged();
            }
        }
        else
        {
            // The idle countdown is visible only below 6, showing 5 down to 0.
            if (timeWithNoDamage < 6)
            {
                countdown.gameObject.SetActive(true);
                countdown.text = (Mathf.Floor(timeWithNoDamage)).ToString();
            }
            else
            {
                countdown.gameObject.SetActive(false);
            }
            timeBeforeIdleTimer -= Time.deltaTime;
            if(timeBeforeIdleTimer > 0)
            {
                return;
            }

            timeWithNoDamage -= Time.deltaTime;
            if (timeWithNoDamage <= 0)
            {
                EndGame();
            }
        }
    }
    public void Damaged()
    {
        timeWithNoDamage = 10;
        // Each fraction is the share of hp already lost, while the label shows what is left. For
        // example, 25 taken of 100 gives 0.25 and "75%". The lower fraction is coloured green, the
        // higher red, and equal ones white.
        float playerPerc = (float)player.damageTaken / player.hp;
        float opponentPerc = (float)opponent.damageTaken / opponent.hp;
        playerDamage.text = Mathf.Round((1 - playerPerc) * 100) + "%";
        opponentDamage.text = Mathf.Round((1 - opponentPerc) * 100) + "%";

        playerDamage.gameObject.SetActive(true);
        opponentDamage.gameObject.SetActive(true);

        if (playerPerc < opponentPerc)
        {
            playerDamage.color = Color.green;
            opponentDamage.color = Color.red;

        }
        else if (playerPerc > opponentPerc)
        {
            playerDamage.color = Color.red;
            opponentDamage.color = Color.green;

        }
        else
        {
            playerDamage.color = Color.white;
            opponentDamage.color = Color.white;

        }

    }

    public void EndGame()
    {
        // The larger lost fraction loses. Only a win adds the loot to the backpack. Equal
        // fractions are a tie.
        float playerPerc = (float)player.damageTaken / player.hp;
        float opponentPerc = (float)opponent.damageTaken / opponent.hp;
        print(GameVariables.Instance.loot);
        if (playerPerc > opponentPerc)
        {
            GameVariables.Instance.battleresult = Battleresult.lose;
            
        }
        else if (playerPerc < opponentPerc)
        {
            GameVariables.Instance.battleresult = Battleresult.win;
            GameVariables.Instance.backpackList.Add(GameVariables.Instance.loot);
        }
        else
        {
            GameVariables.Instance.battleresult = Battleresult.tie;
        }
        print(GameVariables.Instance.battleresult);
        SceneManager.LoadScene("Results");
    }
}
