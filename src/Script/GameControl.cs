/*
 * Runs a color-matching round: after a countdown of three sprites, a random color sprite appears
 * every three seconds and the player presses the button numbered for that color. Update drives the
 * countdown and starts WaitAndShow, which picks the color and shuffles the buttons; the flag t
 * gates whether But accepts answers. Scores persist through PlayerPrefs, and a purchased bonus
 * becomes the starting score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameControl : MonoBehaviour
{
    public Sprite[] images;
    Color[] colors = new Color[7];
    Image colorImage;
    public int score;
    int currentColorInt;
    public Text CurScoreText;
    public Text MaxScoreText;
    public GameObject OverPanel;
    public bool t;
    public GameObject[] Buts;
    /// <summary>
    /// Starts at 4 so the first second passes with no sprite change; RestartGame sets it to 3
    /// instead.
    /// </summary>
    float countdown = 4;


    void Start()
    {
        
        colorImage = GameObject.FindGameObjectWithTag("ColorImage").GetComponent<Image>();
        // Bonus bought in PayConnect; GetInt yields 0 when the key is absent.
        score = PlayerPrefs.GetInt("payScore");
    }

    void Update()
    {
        countdown -= Time.deltaTime;

        if (countdown < 0)
        {
            // Runs at most once per frame: it starts the coroutine and flips t to true, and the
            // coroutine sets t back after three seconds, so a new color appears every three
            // seconds.
            while (!t)
            {
                StartCoroutine(WaitAndShow(3));
                t = !t;
            }
        }
        else if(countdown <1)
        {
            colorImage.overrideSprite = images[17];
        }
        else if(countdown<2)
        {
            colorImage.overrideSprite = images[16];
        }
        else if(countdown<3)
        {
            colorImage.overrideSprite = images[15];
            MaxScoreText.text = getMaxScore().ToString();
            CurScoreText.text = score.ToString();
        }

        if(Application.platform==RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.LoadLevel(0);
            }
        }

    }

    Color RandomColor()//随机数色，返回一个color
    {
        currentColorInt = Random.Range(0, colors.Length);
        return colors[currentColorInt];
    }

    void CreateImage()
    {
        RandomColor();
        // Picks one of two sprites per color: with 7 colors and currentColorInt 3, the index is 3
        // or 10.
        colorImage.overrideSprite = images[colors.Length * Random.Range(0, 2) + currentColorInt];

        ShuffleButtons();

    }

    IEnumerator WaitAndShow(float waitTime)
    {
        CreateImage();//展示颜色

        print(currentColorInt);

        yield return new WaitForSeconds(waitTime);
        t = false;
    }

    IEnumerator WaitAnd123(float waitTime)
    {
        CreateImage();//展示颜色

        print(currentColorInt);

        yield return new WaitForSeconds(waitTime);
        t = false;
    }

    void ShowScore()
    {
        score += 5;
        CurScoreText.text = score.ToString();
        if (score >= getMaxScore())
            PlayerPrefs.SetInt("MaxScore", score);
        MaxScoreText.text = getMaxScore().ToString();

    }

    int getMaxScore()
    {
        return PlayerPrefs.GetInt("MaxScore");
    }

    public void But(int i)//判断选择对不对
    {
        if (t == true)
        {
            // Buttons are numbered from 1 and colors from 0, so button 4 matches currentColorInt
            // 3.
            i--;

            if (i != currentColorInt)
            {
                OverPanel.SetActive(true);

                // 当游戏结束时，payscore的值归为0，次数购买的游戏分数失去作用
                PlayerPrefs.SetInt("payScore", 0);
            }
            else
            {
                ShowScore();
            }
        }
    }

    public void BackMenu()//返回主界面
    {
        Application.LoadLevel(0);
    }

    public void RestartGame()
    {
        OverPanel.SetActive(false);
        
        countdown = 3;

        score = 0;
        CurScoreText.text = score.ToString();
    }

    void ShuffleButtons()//随机打乱按钮位置
    {
        GameObject gametemp = new GameObject();

        for (int i=0;i<Buts.Length;i++)
        {
            // Swaps each button with a randomly chosen one; the empty object only holds a position
            // during the swap.
            int randomNum = Random.Range(0, Buts.Length);

            gametemp.transform.position = Buts[randomNum].transform.position;

            Buts[randomNum].transform.position = Buts[i].transform.position;

            Buts[i].transform.position = gametemp.transform.position;

        }

        Destroy(gametemp);

    }

}
