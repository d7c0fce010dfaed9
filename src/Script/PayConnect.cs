/*
 * Runs the purchase flow for a starting bonus: each PayProtect method stores a code and prompt
 * text and toggles the confirm panel, PayBut sends that code to PlatformConnectManager.Pay, and
 * the platform's result comes back through OnPayCBFunc. A successful result stores the matching
 * bonus under the payScore key, which GameControl reads as its starting score.
 */
using UnityEngine;
using UnityEngine.UI;

public class PayConnect : MonoBehaviour {

    public Text payText;

    public GameObject payPanel;

    int payCode;

    public void Start()
    {
        // Replaces any callback assigned before, and throws if no PlatformConnectManager is in the
        // scene.
        PlatformConnectManager.Instance.PayCB = OnPayCBFunc;
    }

    public void PayProtect1()
    {
        payCode = 1;

        payText.text="是否花0.1元购买开局50积分(注：重复购买后会覆盖前一次购买)";

        payPanel.SetActive(!payPanel.activeSelf);
    }

    public void PayProtect2()
    {
        payCode = 2;

        payText.text = "是否花2元购买开局200积分(注：重复购买后会覆盖前一次购买)";

        payPanel.SetActive(!payPanel.activeSelf);
    }

    public void PayProtect3()
    {
        payCode = 3;

        payText.text = "是否花4元购买开局300积分(注：重复购买后会覆盖前一次购买)";

        payPanel.SetActive(!payPanel.activeSelf);
    }
    public void PayProtect4()
    {
        payCode = 4;

        payText.text = "是否花6元购买开局500积分(注：重复购买后会覆盖前一次购买)";

        payPanel.SetActive(!payPanel.activeSelf);
    }
    public void PayProtect5()
    {
        payCode = 5;

        payText.text = "是否花8元购买开局800积分(注：重复购买后会覆盖前一次购买)";

        payPanel.SetActive(!payPanel.activeSelf);
    }

    public void ClosePayPanel()
    {
        payPanel.SetActive(!payPanel.activeSelf);
    }

    private void OnPayCBFunc(PlatformConnectManager.PayResult result)
    {
        print(11);

        if (result == PlatformConnectManager.PayResult.Success)
        {
            // A new purchase overwrites the old bonus: code 3 stores 300 whatever payScore held
            // before.
            if(payCode == 1)
            {
                PlayerPrefs.SetInt("payScore", 50);
            }

            if (payCode == 2)
            {
                PlayerPrefs.SetInt("payScore", 200);
            }

            if (payCode == 3)
            {
                PlayerPrefs.SetInt("payScore", 300);
            }

            if (payCode == 4)
            {
                PlayerPrefs.SetInt("payScore", 500);
            }

            if (payCode == 5)
            {
                PlayerPrefs.SetInt("payScore", 800);
            }


        }

        // Cleared for every result, so a later callback without a new selection stores nothing.
        payCode = 0;


    }

    public void PayBut()
    {
        payPanel.SetActive(false);
        
        // With payCode 0 no Pay call is made and the panel just closes.
        if(payCode == 1)
        {
            PlatformConnectManager.Instance.Pay("1");
        }

        if(payCode == 2)
        {
            PlatformConnectManager.Instance.Pay("2");
        }

        if (payCode == 3)
        {
            PlatformConnectManager.Instance.Pay("3");
        }

        if (payCode == 4)
        {
            PlatformConnectManager.Instance.Pay("4");
        }

        if (payCode == 5)
        {
            PlatformConnectManager.Instance.Pay("5");
        }
    }
}
