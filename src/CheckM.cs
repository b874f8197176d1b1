/*
 * Runs a 700-second cooldown on a button that grants one ruby. The time of the last use is saved
 * in PlayerPrefs as DateTime binary text, and Start reloads it to resume the countdown for
 * whatever time remains.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Globalization;
using System.Security.Cryptography;
using LitJson;
using UnityEngine.SceneManagement;
using System;

public class CheckM : MonoBehaviour
{
    public GameObject CheckPanel;
    public Image CoolImage;
    public Text CoolText;
    public Button ThisBtn;

    public GameObject RubyObj;
    bool isCheck;
    [Serializable]
    public class Data_Time
    {
        public System.DateTime Time;
    }
    public Data_Time DT = new Data_Time();

    void Start()
    {
        isCheck = false;
        Get_time();

        // Example: 100 s since the last use gives CoolTimeC(600).
        Time = (int)(System.DateTime.Now - DT.Time).TotalSeconds;
        if (Time > 700)
        {
            StartCoroutine(CoolTimeC(0));
        }
        else
        {
            StartCoroutine(CoolTimeC(700 - Time));
        }
    }
    int Time;
    int t;
    WaitForSeconds WS2 = new WaitForSeconds(2);
    IEnumerator CoolTimeC(int timen)
    {
        ThisBtn.enabled = false;
        CoolImage.gameObject.SetActive(true);
        Time = timen;
        // Ticks every 2 seconds, up to timen/2 times. The label is recomputed from the saved time
        // rather than the counter, and the loop ends early once 700 s have passed.
        for (int i = 0; i < timen/2; i++)
        {
            Time-= 2;
            t = (int)(System.DateTime.Now - DT.Time).TotalSeconds;
            CoolText.text = string.Format("{0}s", 700-t);
            if (t > 700)
            {
                break;
            }
            yield return WS2;
            
        }
        ThisBtn.enabled = true;
        CoolImage.gameObject.SetActive(false);
    }
    public void CheckOpen()
    {
        Instantiate(RubyObj, new Vector3(0f, 2.5f, 0f), Quaternion.identity);
        StartCoroutine(rubyC());

        // Stored so that Start can resume the remaining cooldown in a later session.
        DT.Time = System.DateTime.Now;
        Set_time();
        CheckPanel.SetActive(true);
        StartCoroutine(CoolTimeC(700));
    }
    public void CheckClose()
    {
        CheckPanel.SetActive(false);
    }
    IEnumerator rubyC()
    {
        // The ruby is credited 1.2 s after the ruby object is spawned.
        yield return new WaitForSeconds(1.2f);
        GM.Instance.RubyUpdata(1);
    }
    public void Set_time()
    {
        PlayerPrefs.SetString("FREETIME", DT.Time.ToBinary().ToString(CultureInfo.InvariantCulture));
    }
    public void Get_time()
    {
        string data = PlayerPrefs.GetString("FREETIME");
        if (!string.IsNullOrEmpty(data))
        {
            long binary;
            if (long.TryParse(data, NumberStyles.Integer, CultureInfo.InvariantCulture, out binary))
            {
                // ToBinary and FromBinary round-trip the DateTime including its kind; text that
                // fails to parse leaves DT.Time unchanged.
                DT.Time = System.DateTime.FromBinary(binary);
            }
        }
    }
}
