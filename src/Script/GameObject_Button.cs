/*
 * Handles main-menu buttons: starting the game loads scene 1 and the shop panel toggles. Both are
 * ignored while the Android Escape exit panel is showing, because t is cleared when that panel
 * opens and set again when it is hidden.
 */
using UnityEngine;

public class GameObject_Button : MonoBehaviour
{
    public GameObject ShopPanel;

    public GameObject MenuPanel;

    public GameObject ExitPanel;

    public bool t=true;


    public void BeginGame()
    {
        if (t)
        {
            Application.LoadLevel(1);

        }
    }

    public void ShopOpenClose()
    {
        if (t)
        {
            
            ShopPanel.SetActive(!ShopPanel.activeSelf);

        }


    }

    public void Update()
    {

        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {

                ExitPanel.SetActive(true);

                t = false;

            }
        }
    }

    public void HiddenExitPanel()
    {
        ExitPanel.SetActive(false);

        t = true;
    }


    public void ExitGame()
    {
        Application.Quit();
    }

}
