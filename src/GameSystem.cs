/*
 * Runs a single round as a singleton whose stat field is changed by triggers through BadEnd and
 * GoodEnd. Start spawns the player at StartPoint and attaches a CameraMovement to the main camera
 * that follows it. It then chains coroutines in order. Tutorial waits until stat leaves Tutorial
 * and then sets Playing. GameLoop waits until stat leaves Playing and then freezes time. Each
 * ending coroutine fades the gameover image and loads the home scene once the AudioSource stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameSystem : MonoBehaviour {
    public static GameSystem ins;

    public GameObject Player;

    public Image gameover;

    public Transform StartPoint;
    public CheckPoint EndPoint;

    public void BadEnd() {
        stat = Stat.BadEnd;
    }
    public void GoodEnd() {
        stat = Stat.GoodEnd;
    }
    public enum Stat {
        Tutorial,
        Playing,
        GoodEnd,
        BadEnd,
    }
    public Stat stat;

    private void Generator() {
        // A Lerp with t of 0 returns the current color, so this line leaves the overlay unchanged.
        gameover.color = Color.Lerp(gameover.color, new Color(0, 0, 0, 0), 0);
        Camera.main.gameObject.AddComponent<CameraMovement>().kuro = Instantiate(Player, StartPoint.position, Quaternion.Euler(Vector3.back),null).transform;
        Time.timeScale = 1;
    }
    IEnumerator Tutorial() {
        while(stat == Stat.Tutorial) {
            yield return null;
        }
        stat = Stat.Playing;
    }
    IEnumerator GameLoop() {
        while(stat == Stat.Playing) {
            yield return null;
        }
        Time.timeScale = 0;
    }
    IEnumerator GameGoodEnd() {
        GetComponent<AudioSource>().enabled = true;
        while(stat == Stat.GoodEnd) {
            // Each frame moves the overlay 30% of the remaining way toward opaque green, so alpha
            // goes 0, 0.3, 0.51 and so on; the fade is counted in frames, not time.
            gameover.color = Color.Lerp(gameover.color, new Color(0, 1, 0, 1), 0.3f);
            if (!GetComponent<AudioSource>().isPlaying) {
                SceneManager.LoadScene("home");
            }
            yield return null;
        }
    }

    IEnumerator GameBadEnd() {
        GetComponent<AudioSource>().enabled = true;
        while(stat == Stat.BadEnd) {
            gameover.color = Color.Lerp(gameover.color, new Color(1, 0, 0, 1), 0.3f);
            if(GetComponent<AudioSource>().isPlaying == false) {
                SceneManager.LoadScene("home");
            }
            yield return null;
        }
    }
    private void Awake() {
        if (ins == null) {
            ins = this;
        } else {
            Destroy(gameObject);
        }
    }
    IEnumerator Start() {
        Generator();
        yield return StartCoroutine(Tutorial());
        yield return StartCoroutine(GameLoop());
        yield return StartCoroutine(GameGoodEnd());
        // Each ending coroutine enables the audio but loops only while stat matches its own
        // ending, so the loop that actually runs is the one for the ending that was set.
        yield return StartCoroutine(GameBadEnd());
        Debug.Log(Time.timeScale);
        Time.timeScale = 1;
    }
} 
