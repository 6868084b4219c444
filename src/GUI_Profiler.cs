/*
 * Runs the profile menu. On start it loads the saved profile, rebuilds the save if loading fails,
 * or asks for a first name, then shows up to one profile name per button and highlights the one in
 * ProfilerData.selectProfile. UI callbacks select, create and delete profiles through the static
 * Profiler classes. After creating or deleting a profile, fSetProfileButtons runs so that button
 * labels, the greeting and the highlight match the saved data. The name editor is shared by the
 * first-run and add-profile paths: Update submits it, and fSetEditNameOkButtonState filters its
 * text and gates the OK button.
 */
using System;
using System.Xml.XPath;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class GUI_Profiler : MonoBehaviour
{
    public GameObject EditProfile;

    public UnityEngine.UI.Text WellcomeText, ClickMeText, SureDeleteText;
    public GameObject EditName;
    public UnityEngine.UI.InputField EditNameField;
    public GameObject NameExsist;
    public GameObject NameNull, SureDelete;
    /// <summary>
    /// The number of button slots sets how many names fSetProfileButtons requests and the limit
    /// used by fSetProfileAddButtonState. ProfileNameText is read with the same index, so it needs
    /// at least as many entries.
    /// </summary>
    public Button[] ProfileName = new Button[6];
    public UnityEngine.UI.Text[] ProfileNameText = new UnityEngine.UI.Text[6];

    public Color selectColor;
    public Color normalColor;

    public GUI_ButtonState buttonOk;
    public GUI_ButtonState buttonAdd;

    public char[] banedSymbols;
    #region //Messages
    private void Start()
    {
        if (ProfilerSystems.fHasProfiles())
        {
            try
            {// for prevent error when profile is not found
                ProfilerLoader.fLoadAllData();
            }
            catch (Exception)
            {
                // Loading the selected profile threw, so the header is recreated empty, a profile
                // with the localized default name is created and selected, and that profile is
                // loaded.
                ProfilerPreload.fCreateHeaderFile();
                ProfilerCreator.fCreateProfile(Localizator.fGetText("title_txt_hello_default_name"));
                ProfilerLoader.fLoadAllData();
            }
            fSetProfileButtons();
        }
        else
            if (!Status.isMobile)
                StartCoroutine(fShowEditName());
            else
            {
                // On mobile no name prompt appears. A profile with the localized default name is
                // created and loaded directly, and the profile buttons are not refreshed on this
                // path.
                ProfilerCreator.fCreateProfile(Localizator.fGetText("title_txt_hello_default_name"));
                ProfilerLoader.fLoadAllData();
            }

        //Actions
        LVL.gate.fSetLevelWay(LVL.gate.LevelSelect);
        fSetWellcomeText();
        Logger.gate.fAddLog("LoadStatus", "LoadProfile_Done");
        Logger.gate.fSaveLogToFile();
    }
    #endregion

    #region //Profile
    private void fSetProfileButtons()
    {
        // The array is sized to the button count. A slot that fSetProfileNames leaves null hides
        // its button.
        string[] names = new string[ProfileName.Length];

        ProfilerSystems.fSetProfileNames(ref names);

        for (int i = 0; i < names.Length; i++)
        {
            if (names[i] != null)
            {
                ProfileName[i].gameObject.SetActive(true);
                ProfileNameText[i].text = names[i];
            }
            else
                ProfileName[i].gameObject.SetActive(false);
        }

        fSetWellcomeText();
        fMarkSelectProfile();
    }
    private void fSetWellcomeText()
    {
        // Puts the selected name in place of the %s placeholder. Concatenating with "" turns a
        // null name into an empty string.
        WellcomeText.text = Localizator.fGetRegexText("title_txt_hello_profile", "%s", "" + ProfilerData.selectProfile);
        ClickMeText.text = Localizator.fGetText("title_txt_profile_change");
    }
    private void fMarkSelectProfile()
    {
        for (int i = 0; i < ProfileNameText.Length; i++)
        {
            // The selected profile is found by comparing label text, so this works only while
            // button labels equal profile names.
            ProfileNameText[i].color = ProfileNameText[i].text == ProfilerData.selectProfile ? selectColor : normalColor;
        }
    }

    /// <summary>
    /// Opening refreshes the add-button limit. Closing reloads the selected profile from its file,
    /// saves it, and refreshes the greeting, so a selection made in the editor takes effect.
    /// </summary>
    public void fEditProfile(bool b)
    {
        EditProfile.SetActive(b);
        if (b)
        {
            fSetProfileAddButtonState();
            AudioManager.gate.fPlaySound(AudioKeys.click);
        }
        if (!b)
        {
            ProfilerLoader.fLoadAllData();
            ProfilerSaver.fSaveFile();
            fSetWellcomeText();
        }
    }
    public void fSelectProfile(int i)
    {

        // The profile is identified by the clicked slot's label text, not by its index.
        ProfilerSystems.fSetSelectProfile(ProfileNameText[i].text);
        fMarkSelectProfile();

    }
    public void fCreateShow(bool b)
    {

        // Does nothing while no profile is selected. Cancelling reloads the selected profile's
        // data before hiding the editor.
        if (ProfilerData.selectProfile != string.Empty)
        {
            if (b)
            {
                StartCoroutine(fShowEditName());
            }
            else
            {
                ProfilerLoader.fLoadAllData();
                fSetProfileAddButtonState();
                EditName.SetActive(false);
            }
        }
    }
    private void Update()
    {
        // The Submit input creates the profile while the name editor is visible, just like the OK
        // button.
        if (EditName.activeInHierarchy && Input.GetButtonDown("Submit"))
            fCreate();
    }
    public void fCreate()
    {
        // Empty names and names that already exist are ignored. fCreateProfile makes the new
        // profile the selected one, so fSetProfileButtons then highlights it.
        if (ProfilerSystems.fIsExsistProfile(EditNameField.text) || EditNameField.text.Length < 1)
        {
            return;
        }
        ProfilerCreator.fCreateProfile(EditNameField.text);
        fSetProfileButtons();
        fCreateShow(false);

    }
    #endregion
    private void fSetProfileAddButtonState()
    {
        // Adding is allowed while there are fewer profiles than button slots. For example, with 6
        // slots, 5 profiles enables the button and 6 disables it.
        if (ProfilerSystems.fGetProfileCount() < (ProfileName.Length))
            buttonAdd.OnEnable();
        else
            buttonAdd.OnDisable();
    }
    public void fSetEditNameOkButtonState()
    {
        // Cuts the text at the first banned character, dropping it and everything after it. For
        // example, with '/' banned, "ab/cd" becomes "ab".
        int index = EditNameField.text.IndexOfAny(banedSymbols);
        if (index >= 0)
            EditNameField.text = EditNameField.text.Remove(index);
        if (ProfilerSystems.fIsExsistProfile(EditNameField.text) || EditNameField.text.Length < 1)
            buttonOk.OnDisable();
        else
            buttonOk.OnEnable();
    }
    private IEnumerator fShowEditName()
    {
        EditName.SetActive(true);
        EditNameField.text = String.Empty;
        EditNameField.ActivateInputField();
        // The field is cleared and focused first. The default name, the OK state and the caret at
        // the end of the text are applied one frame later.
        yield return null;
        EditNameField.text = Localizator.fGetText("title_txt_hello_default_name");
        fSetEditNameOkButtonState();
        EditNameField.caretPosition = EditNameField.text.Length;
    }

    public void fDeleteShow(bool b)
    {
        if (!b)
            fSetProfileAddButtonState();
        SureDelete.SetActive(b);
        // The question text is rebuilt on both opening and closing, using the name that is
        // selected at that moment.
        SureDeleteText.text = Localizator.fGetText("profiles_dlg_delete") + "\n" + ProfilerData.selectProfile + "?";
    }
    public void fDelete()
    {
        // The current profile is removed and a new selection is made. If no profile remains, the
        // name editor opens instead of loading data, and saving is skipped.
        ProfilerSystems.fDeleteCurrentProfile();
        ProfilerSystems.fSetSelectProfile();
        if (!ProfilerSystems.fHasProfiles())
            StartCoroutine(fShowEditName());
        else
            ProfilerLoader.fLoadAllData();
        fSetProfileButtons();
        fDeleteShow(false);
        if (ProfilerSystems.fHasProfiles())
            ProfilerSaver.fSaveAll();
    }
}
