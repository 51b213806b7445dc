/*
 * Sends the "StartWorking" input to the Begin method of the mission component chosen by the
 * mission field; all mission components live on the same GameObject. Mission scripts call
 * MissionCompleted or MissionFailed, which show the matching panel and ask for a mission-end ad.
 * Completion also adds coins to the character-selector save, which is stored in PlayerPrefs as a
 * serialized string. CurrentMissionFailed lets other code fail whichever mission is selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionManager : MonoBehaviour
{

    public Mission mission;

    public GameObject startWorkingBtn;
    public GameObject missionFailedGui;
    public GameObject missionCompletedGui;

    public Text rewardText;

    public Text moneyText;

    public RectTransform bar;
    public Text percent;
    public RectTransform countdownBar;

    /// <summary>
    /// Loaded in Start only if the PlayerPrefs key exists; otherwise it stays null.
    /// </summary>
    private MalbersAnimations.Selector.SelectorSave Save;

    string PlayerPrefKey = "SaveSelectorDataCharF";

    void Start()
    {
        if (PlayerPrefs.HasKey(PlayerPrefKey))
        {
            Save = MalbersAnimations.Utilities.MalbersTools.Deserialize<MalbersAnimations.Selector.SelectorSave>(PlayerPrefs.GetString(PlayerPrefKey));
            moneyText.text = "Coins: " + Save.Coins.ToString();
        }
    }

    void Update()
    {
        // Every press calls Begin again. This class does not check whether a mission is already
        // running.
        if (CnControls.CnInputManager.GetButtonDown("StartWorking"))
        {
            switch (mission)
            {
                case Mission.taxi:
                    GetComponent<MissionTaxi>().Begin();
                    break;
                case Mission.police:
                    GetComponent<MissionPolice>().Begin();
                    break;
                case Mission.truck:
                    GetComponent<MissionTruck>().Begin();
                    break;
                case Mission.firefighter:
                    GetComponent<MissionFirefighter>().Begin();
                    break;
                case Mission.ambulance:
                    GetComponent<MissionAmbulance>().Begin();
                    break;
            }
        }
    }

    public void MissionFailed()
    {
        missionFailedGui.SetActive(true);

        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowAds(Location.MissionEnd);
        }
    }

    public void CurrentMissionFailed()
    {
        switch (mission)
        {
            case Mission.taxi:
                GetComponent<MissionTaxi>().MissionFailed();
                break;
            case Mission.police:
                GetComponent<MissionPolice>().MissionFailed();
                break;
            case Mission.truck:
                GetComponent<MissionTruck>().MissionFailed();
                break;
            case Mission.firefighter:
                // The firefighter case does nothing, so no failure panel appears while that
                // mission is selected.
                break;
            case Mission.ambulance:
                GetComponent<MissionAmbulance>().MissionFailed();
                break;
        }
    }

    public void MissionCompleted(int coins)
    {
        missionCompletedGui.SetActive(true);
        // For example, a reward of 150 shows "Earned 150 coins".
        rewardText.text = "Earned " + coins + " coins";
        AddMoney(coins);

        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowAds(Location.MissionEnd);
        }
    }

    public void WarningBreakMission()
    {
        
    }

    public void AddMoney(int coins)
    {
        // This uses the same key check as Start, so Save was loaded. With no save, the reward text
        // still shows but no coins are stored. Otherwise the whole Save object is serialized back
        // under the same key.
        if (PlayerPrefs.HasKey(PlayerPrefKey))
        {
     
           
            Save.Coins += coins;
            PlayerPrefs.SetString(PlayerPrefKey, MalbersAnimations.Utilities.MalbersTools.Serialize(Save));
            moneyText.text = "Coins: " + Save.Coins.ToString();


        }
    }
}
