/*
 * Runs the main menu's buttons. Start shows or hides the rate button depending on which store
 * AdsManager.Instance reports. The public OnBtn methods, which UI buttons call, open the links set
 * in the inspector, quit the application, or start the game. Starting the game shows the loading
 * object, asks for a loading ad and then loads the game scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public GameObject btnNoAds;
    public GameObject btnShop;
    public GameObject btnRate;
    public GameObject btnLang;
    public GameObject loading;
    public string gameSceneName;
    public string vkLink;
    public string fbLink;
    public string rateLink;
    public string moreLink;
    public string moreLinkAm;

    void Start()
    {
        // If there is no AdsManager instance, or the market is neither GooglePlay nor Amazon, the
        // rate button keeps the active state it has in the scene.
        if (AdsManager.Instance)
        {
            if (AdsManager.Instance.market == Market.GooglePlay)
            {
                btnRate.SetActive(true);
            }
            else if (AdsManager.Instance.market == Market.Amazon)
            {
                btnRate.SetActive(false);
            }
        }
    }

    public void OnBtnPlay()
    {
        // The loading object is switched on before the ad request and the scene load, so it is the
        // last menu state the player sees.
        loading.SetActive(true);

        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowAds(Location.Loading);
        }

        SceneManager.LoadScene(gameSceneName);
    }

    public void OnBtnQuit()
    {
        Application.Quit();
    }

    public void OnBtnVK()
    {
        Application.OpenURL(vkLink);
    }

    public void OnBtnFb()
    {
        Application.OpenURL(fbLink);
    }

    public void OnBtnRate()
    {
        Application.OpenURL(rateLink);
    }

    public void OnBtnMore()
    {
        // If there is no AdsManager, or the market is neither GooglePlay nor Amazon, this button
        // opens nothing.
        if (AdsManager.Instance)
        {
            if (AdsManager.Instance.market == Market.GooglePlay)
            {
                Application.OpenURL(moreLink);
            }
            else if (AdsManager.Instance.market == Market.Amazon)
            {
                Application.OpenURL(moreLinkAm);
            }
        }
    }
}
