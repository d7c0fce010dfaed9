/*
 * Bridges the game to the Android host activity: payment requests and the Escape key go out as
 * Java calls on the current activity, and string results come back through public methods that
 * forward them to callback fields other scripts assign. A single instance is found lazily and kept
 * across scene loads.
 */
using UnityEngine;
using System;

public class PlatformConnectManager : MonoBehaviour {

    public enum PayResult
    {
        None = 0,
        Success,
        Failure,
        Cancel,
    }

    private static PlatformConnectManager mInstance;


    public static PlatformConnectManager Instance
    {
        get
        {
            // Searches the scene only while nothing is cached, and returns null if no such object
            // exists.
            if (mInstance == null)
            {
                mInstance = FindObjectOfType<PlatformConnectManager>();
            }
            return mInstance;
        }
    }


    void Awake()
    {
        // Kept alive so callback assignments and incoming calls survive Application.LoadLevel.
        DontDestroyOnLoad(this.transform.gameObject);
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("exitGame");
        }
    }

    public void Pay(string code)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("pay",code);
    }

    public Action<PayResult> PayCB;
    public void SDKPayCB(string state)
    {
        if (PayCB != null)
        {
            // The state text must be a whole number or int.Parse throws; "1" maps to Success and
            // "3" to Cancel.
            PayCB((PayResult)int.Parse(state));
        }
    }

    public Action CloseVoiceCB;
    public void CloseVoice()
    {
        if (CloseVoiceCB != null)
        {
            CloseVoiceCB();
        }
    }

    public Action EnableVoiceCB;
    public void EnableVoice()
    {
        if (EnableVoiceCB != null)
        {
            EnableVoiceCB();
        }
    }
}
