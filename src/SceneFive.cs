/*
 * Runs a timed balloon round. After an intro animation, Spawning creates one balloon per second
 * from the fifth second, and each spawn also counts the timer down from 60. Update shows
 * ScoreCounter every frame. It ends the round when the timer reaches zero or the score reaches 25,
 * cancelling further spawns and bringing in the final panel. ScoreCounter is public and is not
 * raised here. The other methods load scenes or open store pages.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System;

public class SceneFive : MonoBehaviour
{

    /// <summary>
    /// Entries match balloonName by index, so one random index picks a matching upper and lower
    /// sprite.
    /// </summary>
    string[] balloonNameUpper = { "red_u", "purple_u", "pink_u", "green_u" };
    string[] balloonName = { "red_b", "purple_b", "pink_b", "green_b" };
    public int ScoreCounter;
    /// <summary>
    /// Counts spawns, not seconds: each Spawning call subtracts one, and with the 1 s repeat this
    /// ticks about once per second.
    /// </summary>
    int TimeCounter = 60;

    public GameObject[] Balloons;

    // Use this for initialization
    void Start()
    {
        // The first spawn comes after 5 s, then one every 1 s until CancelInvoke.
        InvokeRepeating("Spawning", 5.0f, 1.0f);

        StartCoroutine(showIntro());
    }

    IEnumerator showIntro()
    {
        iTween.MoveTo(GameObject.Find("D_intro"), iTween.Hash("x", 0f, "y", 0f, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(3.0f);

        GameObject.Find("D_intro").transform.DOScale(Vector2.zero, 0.5f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(1);
        GameObject.Find("Paused_Menu").transform.DOMoveX(-4.2f, 0.5f);

    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) { Application.LoadLevel(1); }
        GameObject.Find("score").transform.GetComponent<tk2dTextMesh>().text = ScoreCounter + "/25";

        if (TimeCounter == 0)
        {
            // On timeout below 25, the final panel comes in with its fifth child scaled away. A
            // score of 25 or more is handled below.
            if (ScoreCounter < 25)
            {
                GameObject.Find("D_final").transform.DOMove(Vector2.zero, 1);

                GameObject.Find("D_final").transform.GetChild(4).transform.DOScale(Vector2.zero, .1f);
                GameObject.Find("Paused_Menu").transform.DOMoveX(-6, .5f);
            }
            CancelInvoke();
        }

        if (ScoreCounter >= 25)
        {
            CancelInvoke();
            GameObject.Find("D_final").transform.DOMove(Vector2.zero, 1);
            GameObject.Find("Paused_Menu").transform.DOMoveX(-6, .5f);
        }


    }

    void Spawning()
    {
        // Integer Range excludes the maximum, so index is 0 or 1 and indexsprite is 0 to 3.
        int index = UnityEngine.Random.Range(0, 2);
        int indexsprite = UnityEngine.Random.Range(0, 4);
        GameManager.Instance.i = UnityEngine.Random.Range(0, 17);

        // Random.Range with ints excludes the upper bound, so 0–16 is drawn; 4, 9 and 15 become 3,
        // 8 and 14, and 16 becomes 17.
        if (GameManager.Instance.i == 4 || GameManager.Instance.i == 9 || GameManager.Instance.i == 15 || GameManager.Instance.i == 16)
        {
            if (GameManager.Instance.i == 15)
            {
                GameManager.Instance.i = 14;
            }
            else if (GameManager.Instance.i == 16)
            {
                GameManager.Instance.i = 17;
            }
            else
            {
                GameManager.Instance.i--;
            }

        }
        // x is an integer from -4 to 3, and y -5 starts the balloon low.
        GameObject balloon = (GameObject)Instantiate(Balloons[index], new Vector2(UnityEngine.Random.Range(-4, 4), -5), Quaternion.identity);
        // Only prefab 0 gets the chosen sprite id on its third child.
        if (index == 0)
        {
            balloon.transform.GetChild(2).GetComponent<tk2dSprite>().spriteId = GameManager.Instance.i;

        }
        balloon.transform.GetChild(1).GetComponent<tk2dSprite>().SetSprite(balloonName[indexsprite]);
        balloon.transform.GetChild(0).GetComponent<tk2dSprite>().SetSprite(balloonNameUpper[indexsprite]);
        balloon.transform.parent = GameObject.Find("parent").transform;
        TimeCounter--;
        GameObject.Find("time").transform.GetComponent<tk2dTextMesh>().text = TimeCounter + "";

    }

    void pop()
    {
        print("PPOP");
    }
    void home()
    {

        Application.LoadLevel(0);
    }
    void next()
    {
        Application.LoadLevel(1);
    }

    void restart()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
    void rate()
    {
        print("rateus ");
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.balloongame");

    }


    void more()
    {
        print("moregames");
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");

    }


}
