/*
 * Shows one letter's scene. On wake it loads a prefab chosen by the stored category, language and
 * letter, parents it under the container, and enables only the background buttons whose
 * backgrounds appear among the prefab's children. Toggling a background button then shows the
 * prefab children tagged with that background and hides the other tagged ones. The menu button may
 * show an interstitial ad before returning to the levels scene for the current language.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;
public class sc_gameScript : MonoBehaviour {

    public Transform canvas;
    public Transform container;
    public Transform label;

    public Transform btnForrest;
    public Transform btnFarm;
    public Transform btnKitchen;
    public Transform btnSea;
    public Transform btnRoom;
    public Transform btnRoad;

    /// <summary>
    /// Button currently chosen; a repeat click on it is ignored by OnClickToggle.
    /// </summary>
    Transform selectedToggle;
    Transform currrentAlphabet;
    Transform selectedAlphabetObj;
    /// <summary>
    /// Stays true until the first toggle that turns on, so that call and any before it play no
    /// click sound.
    /// </summary>
    bool isFirstClick = true;


    public void OnClickMenu()
    {
        showAds();
        if (SharedComponents.CurrentLanguage == SharedComponents.Language.arabic)
            Application.LoadLevel("scenes/school/LoadingLevelsScene");
        else
            Application.LoadLevel("scenes/school/LoadingLevelsEnglishScene");
    }

    /// <summary>
    /// Plays the audio attached to the root of the instantiated letter prefab.
    /// </summary>
    public void OnClickAlphabet()
    {
        selectedAlphabetObj.GetComponent<AudioSource>().Play();
    }

    public void OnClickToggle(Transform toggleButt)
    {
        Toggle tempToggle = toggleButt.GetComponent<Toggle>();
        if (!toggleButt.Equals(selectedToggle))
        {
            if (!isFirstClick) SharedComponents.playButtonClip(transform);
            // An unchecked toggle changes nothing here apart from the possible click sound.
            if (tempToggle.isOn)
            {
                isFirstClick = false;
                selectedToggle = toggleButt;
                for (int index = 0; index < selectedAlphabetObj.childCount; index++)
                {
                    Transform child = selectedAlphabetObj.GetChild(index);
                    Background bg = child.GetComponent<Background>();
                    // Children with no Background keep their current visibility.
                    if (bg != null)
                    {
                        if (bg.background == toggleButt.GetComponent<Background>().background)
                            child.gameObject.SetActive(true);
                        else child.gameObject.SetActive(false);
                    }
                }
            }

        }
    }

    private void resetToggles()
    {
        btnForrest.gameObject.SetActive(false);
        btnFarm.gameObject.SetActive(false);
        btnKitchen.gameObject.SetActive(false);
        btnSea.gameObject.SetActive(false);
        btnRoom.gameObject.SetActive(false);
        btnRoad.gameObject.SetActive(false);
    }

    void Awake()
    {
        Vector3 zeroPose = Vector3.zero;

        // For example, category training, language arabic and the current letter's enum name give
        // training/arabic/ followed by that name, which is loaded from a Resources folder.
        string path = SharedComponents.CurrentCategory.ToString() + "/" + SharedComponents.CurrentLanguage.ToString() + "/";
        if (SharedComponents.CurrentLanguage == SharedComponents.Language.arabic)
        {
            path += SharedComponents.CurrentAlphabet.ToString();
        }
        else
        {
            path += SharedComponents.CurrentEnglishAlphabet.ToString();
        }
        print(path);

        GameObject Clone = (GameObject)Instantiate(Resources.Load(path)
            , zeroPose, Quaternion.identity);
        Clone.gameObject.SetActive(true);
        // SetParent keeps the world position by default, so scale and local position are reset to
        // sit the clone at the container's origin.
        Clone.transform.SetParent(container);
        Clone.transform.localScale = Vector3.one;
        Clone.transform.localPosition = zeroPose;

        selectedAlphabetObj = Clone.transform;


        Image lbl = label.GetComponent<Image>();
        // Shows the sprite of the letter button picked in the levels scene.
        lbl.sprite = SharedComponents.AlphabetButton;

        // All six buttons are hidden first so that only backgrounds present in this prefab get a
        // button.
        resetToggles();
        for (int index = 0; index < selectedAlphabetObj.childCount; index++)
        {
            Transform child = selectedAlphabetObj.GetChild(index);
            Background bg = child.GetComponent<Background>();
            switch (bg.background)
            {
                case SharedComponents.Backgrounds.forrest:
                    btnForrest.gameObject.SetActive(true);
                    break;
                case SharedComponents.Backgrounds.farm:
                    btnFarm.gameObject.SetActive(true);
                    break;
                case SharedComponents.Backgrounds.kitchen:
                    btnKitchen.gameObject.SetActive(true);
                    break;
                case SharedComponents.Backgrounds.sea:
                    btnSea.gameObject.SetActive(true);
                    break;
                case SharedComponents.Backgrounds.room:
                    btnRoom.gameObject.SetActive(true);

                    break;
                case SharedComponents.Backgrounds.road:
                    btnRoad.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }

            // A child left active in the prefab marks its background's button as the starting
            // choice and checks it; if several are active, the last one wins.
            if (child.gameObject.activeSelf)
            {
                switch (bg.background)
                {
                    case SharedComponents.Backgrounds.forrest:
                        selectedToggle = btnForrest;
                        break;
                    case SharedComponents.Backgrounds.farm:
                        selectedToggle = btnFarm;
                        break;
                    case SharedComponents.Backgrounds.kitchen:
                        selectedToggle = btnKitchen;
                        break;
                    case SharedComponents.Backgrounds.sea:
                        selectedToggle = btnSea;
                        break;

                    case SharedComponents.Backgrounds.room:
                        selectedToggle = btnRoom;
                        break;

                    case SharedComponents.Backgrounds.road:
                        selectedToggle = btnRoad;
                        break;
                    default:
                        break;
                }
                selectedToggle.GetComponent<Toggle>().isOn = true;
            }

        }
    }
 
    private void showAds()
    {
        // Only the free version shows the ad; any exception is logged and swallowed so the scene
        // change that follows in OnClickMenu still runs.
        if (SharedComponents.isFreeVersion)
        {
			UnityEngine.Debug.Log("show ShowAd");
            try
            {
                GoogleMobileAdsScript.Instance.ShowInterstitialAd1();
            }
            catch (System.Exception e)
            {
				 UnityEngine.Debug.Log(e.ToString());
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
