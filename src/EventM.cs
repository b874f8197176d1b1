/*
 * Tracks nine one-time rewards whose claimed state persists in PlayerPrefs under keys ED1 to ED9,
 * where 0 (the default when a key is absent) means unclaimed. Start loads all nine flags, then
 * EventInit grays every button and re-enables only those still unclaimed, so the flags must be
 * read before EventInit runs. Each EventN method sets its flag to 1, saves, locks its own button
 * and calls GM.Instance with a fixed amount. EventOpen and EventClose only show or hide the panel
 * and leave button states untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventM : MonoBehaviour
{
    public GameObject EventPanel;
    /// <summary>
    /// Cached claim flags, each read once in Start; only EventInit reads them, and the Event
    /// methods write PlayerPrefs without updating these copies.
    /// </summary>
    private int EventData1;
    private int EventData2;
    private int EventData3;
    private int EventData4;
    private int EventData5;
    private int EventData6;
    private int EventData7;
    private int EventData8;
    private int EventData9;
    /// <summary>
    /// Each button pairs with the flag and EventN method of the same number; its Image tint doubles
    /// as the claimed indicator.
    /// </summary>
    public Button EventButton1;
    public Button EventButton2;
    public Button EventButton3;
    public Button EventButton4;
    public Button EventButton5;
    public Button EventButton6;
    public Button EventButton7;
    public Button EventButton8;
    public Button EventButton9;

    void Start()
    {
        // A missing key yields 0, so a fresh install shows every reward as claimable.
        EventData1 = PlayerPrefs.GetInt("ED1", 0);
        EventData2 = PlayerPrefs.GetInt("ED2", 0);
        EventData3 = PlayerPrefs.GetInt("ED3", 0);
        EventData4 = PlayerPrefs.GetInt("ED4", 0);
        EventData5 = PlayerPrefs.GetInt("ED5", 0);
        EventData6 = PlayerPrefs.GetInt("ED6", 0);
        EventData7 = PlayerPrefs.GetInt("ED7", 0);
        EventData8 = PlayerPrefs.GetInt("ED8", 0);
        EventData9 = PlayerPrefs.GetInt("ED9", 0);
        EventInit();
    }

    private void EventInit()
    {
        // Disabling the Button component stops clicks but leaves the object visible, hence the
        // gray tint to show the locked look.
        EventButton1.enabled = false;
        EventButton2.enabled = false;
        EventButton3.enabled = false;
        EventButton4.enabled = false;
        EventButton5.enabled = false;
        EventButton6.enabled = false;
        EventButton7.enabled = false;
        EventButton8.enabled = false;
        EventButton9.enabled = false;
        EventButton1.GetComponent<Image>().color = Color.gray;
        EventButton2.GetComponent<Image>().color = Color.gray;
        EventButton3.GetComponent<Image>().color = Color.gray;
        EventButton4.GetComponent<Image>().color = Color.gray;
        EventButton5.GetComponent<Image>().color = Color.gray;
        EventButton6.GetComponent<Image>().color = Color.gray;
        EventButton7.GetComponent<Image>().color = Color.gray;
        EventButton8.GetComponent<Image>().color = Color.gray;
        EventButton9.GetComponent<Image>().color = Color.gray;

        // Any value other than 0 counts as claimed; e.g. ED1 = 1 keeps button 1 gray and disabled.
        if (EventData1 == 0)
        {
            EventButton1.enabled = true;
            EventButton1.GetComponent<Image>().color = Color.white;
        }

        if (EventData2 == 0)
        {
            EventButton2.enabled = true;
            EventButton2.GetComponent<Image>().color = Color.white;
        }

        if (EventData3 == 0)
        {
            EventButton3.enabled = true;
            EventButton3.GetComponent<Image>().color = Color.white;
        }

        if (EventData4 == 0)
        {
            EventButton4.enabled = true;
            EventButton4.GetComponent<Image>().color = Color.white;
        }

        if (EventData5 == 0)
        {
            EventButton5.enabled = true;
            EventButton5.GetComponent<Image>().color = Color.white;
        }

        if (EventData6 == 0)
        {
            EventButton6.enabled = true;
            EventButton6.GetComponent<Image>().color = Color.white;
        }

        if (EventData7 == 0)
        {
            EventButton7.enabled = true;
            EventButton7.GetComponent<Image>().color = Color.white;
        }

        if (EventData8 == 0)
        {
            EventButton8.enabled = true;
            EventButton8.GetComponent<Image>().color = Color.white;
        }

        if (EventData9 == 0)
        {
            EventButton9.enabled = true;
            EventButton9.GetComponent<Image>().color = Color.white;
        }
    }

    public void Event1()
    {
        // Saving right away keeps the claim on disk even if the app quits next, so the reward
        // cannot be taken again after a restart.
        PlayerPrefs.SetInt("ED1", 1);
        PlayerPrefs.Save();
        // Locks the button at once, without rerunning EventInit.
        EventButton1.enabled = false;
        EventButton1.GetComponent<Image>().color = Color.gray;
        // Event1 passes 50; Events 2 to 6 and 9 pass 100 to RubyUpdata, while 7 and 8 pass 1000 to
        // KeyUpdata.
        GM.Instance.RubyUpdata(50);
    }

    public void Event2()
    {
        PlayerPrefs.SetInt("ED2", 1);
        PlayerPrefs.Save();
        EventButton2.enabled = false;
        EventButton2.GetComponent<Image>().color = Color.gray;
        GM.Instance.RubyUpdata(100);
    }

    public void Event3()
    {
        PlayerPrefs.SetInt("ED3", 1);
        PlayerPrefs.Save();
        EventButton3.enabled = false;
        EventButton3.GetComponent<Image>().color = Color.gray;
        GM.Instance.RubyUpdata(100);
    }

    public void Event4()
    {
        PlayerPrefs.SetInt("ED4", 1);
        PlayerPrefs.Save();
        EventButton4.enabled = false;
        EventButton4.GetComponent<Image>().color = Color.gray;
        GM.Instance.RubyUpdata(100);
    }

    public void Event5()
    {
        PlayerPrefs.SetInt("ED5", 1);
        PlayerPrefs.Save();
        EventButton5.enabled = false;
        EventButton5.GetComponent<Image>().color = Color.gray;
        GM.Instance.RubyUpdata(100);
    }

    public void Event6()
    {
        PlayerPrefs.SetInt("ED6", 1);
        PlayerPrefs.Save();
        EventButton6.enabled = false;
        EventButton6.GetComponent<Image>().color = Color.gray;
        GM.Instance.RubyUpdata(100);
    }

    public void Event7()
    {
        PlayerPrefs.SetInt("ED7", 1);
        PlayerPrefs.Save();
        EventButton7.enabled = false;
        EventButton7.GetComponent<Image>().color = Color.gray;
        // One of two events that call KeyUpdata instead of RubyUpdata.
        GM.Instance.KeyUpdata(1000);
    }

    public void Event8()
    {
        PlayerPrefs.SetInt("ED8", 1);
        PlayerPrefs.Save();
        EventButton8.enabled = false;
        EventButton8.GetComponent<Image>().color = Color.gray;
        GM.Instance.KeyUpdata(1000);
    }

    public void Event9()
    {
        PlayerPrefs.SetInt("ED9", 1);
        PlayerPrefs.Save();
        EventButton9.enabled = false;
        EventButton9.GetComponent<Image>().color = Color.gray;
        GM.Instance.RubyUpdata(100);
    }

    public void EventOpen()
    {
        // Showing the panel does not reload flags; button states come from Start and from the
        // Event methods.
        EventPanel.SetActive(true);
    }

    public void EventClose()
    {
        EventPanel.SetActive(false);
    }
}
