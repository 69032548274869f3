/*
 * Runs the levels scene. The learning and training buttons record the category in SharedComponents
 * and swap the category panel for the letter panel with the matching heading. Picking a letter
 * stores it and its button sprite, then loads the learning or game scene for that category and
 * language. Back returns to the category panel, or to the title scene when that panel is already
 * shown.
 */
using UnityEngine;
using UnityEngine.UI;
public class sc_levelsScript : MonoBehaviour
{
    public Transform CategoryPanel;
    public Transform LevelsPanel;
    public Transform lbl_exercise;
    public Transform lbl_learn;

    public void OnClick(Transform current)
    {
        Alphabets alphapet = current.GetComponent<Alphabets>();
        SharedComponents.CurrentAlphabet = alphapet.alphapet;
        // Takes the first Image on the button's first child or below it; the game scene uses this
        // sprite as its label.
        SharedComponents.AlphabetButton = current.GetChild(0)
            .GetComponentInChildren<Image>().sprite;

        // Any category other than teaching or training loads nothing.
        switch (SharedComponents.CurrentCategory)
        {
            case SharedComponents.scCategory.teaching:
                Application.LoadLevel("scenes/school/LoadingArLearningGameScene");
                break;

            case SharedComponents.scCategory.training:
                Application.LoadLevel("scenes/school/LoadingGameScene");
                break;
        }
    }

    public void OnClickLearning()
    {
        SharedComponents.playButtonClip(transform);
        ShowLearning();
    }
    public void ShowLearning()
    {
        SharedComponents.CurrentCategory = SharedComponents.scCategory.teaching;
        // Sector subCat lets Start reopen this panel the next time the scene loads.
        SharedComponents.CurrentSector = SharedComponents.Sector.subCat;
        CategoryPanel.gameObject.SetActive(false);
        lbl_exercise.gameObject.SetActive(false);
        lbl_learn.gameObject.SetActive(true);
        LevelsPanel.gameObject.SetActive(true);
    }

    public void OnClickTraining()
    {
        SharedComponents.playButtonClip(transform);
        ShowTraining();
    }
    public void ShowTraining()
    {
        SharedComponents.CurrentCategory = SharedComponents.scCategory.training;
        SharedComponents.CurrentSector = SharedComponents.Sector.subCat;
        CategoryPanel.gameObject.SetActive(false);
        lbl_exercise.gameObject.SetActive(true);
        lbl_learn.gameObject.SetActive(false);
        LevelsPanel.gameObject.SetActive(true);
    }


    /// <summary>
    /// Same flow as OnClick, but for the English alphabet and the English scenes.
    /// </summary>
    public void OnClickEnglish(Transform current)
    {
        AlphabetsEnglish alphapet = current.GetComponent<AlphabetsEnglish>();
        SharedComponents.CurrentEnglishAlphabet = alphapet.englishAlphapet;
        SharedComponents.AlphabetButton = current.GetChild(0)
            .GetComponentInChildren<Image>().sprite;

        switch (SharedComponents.CurrentCategory)
        {
            case SharedComponents.scCategory.teaching:
                Application.LoadLevel("scenes/school/LoadingEnLearningGameScene");
                break;

            case SharedComponents.scCategory.training:
                Application.LoadLevel("scenes/school/LoadingEnglishGameScene");
                break;
        }
    }

    public void OnClickBack()
    {
        // Back from the category panel leaves the scene without a click sound; back from the
        // letter panel plays one and only swaps panels.
        if (CategoryPanel.gameObject.activeSelf)
            Application.LoadLevel("LoadingTitleScene");
        else
        {
            SharedComponents.playButtonClip(transform);
            CategoryPanel.gameObject.SetActive(true);
            lbl_exercise.gameObject.SetActive(false);
            lbl_learn.gameObject.SetActive(false);
            LevelsPanel.gameObject.SetActive(false);
        }
    }

    // Use this for initialization
    void Start () {
        // When the stored sector is subCat, the scene opens straight on the letter panel for the
        // stored category instead of the category panel.
        if (SharedComponents.CurrentSector == SharedComponents.Sector.subCat)
            switch (SharedComponents.CurrentCategory)
            {
                case SharedComponents.scCategory.teaching:
                    ShowLearning();
                    break;

                case SharedComponents.scCategory.training:
                    ShowTraining();
                    break;
            }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
