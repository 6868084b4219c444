using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The trophy window of the level, mini-game and shop. It lists the trophies earned since the
/// last check, each one only once.
/// </summary>
public class Trophies_GUI : MonoBehaviour
{
    public GameObject trophiesWindow;
    public Text trophieName;

    public void fCheck()
    {
        bool showed = false;
        for (int i = 0; i < TrophiesController.trophies.Length; i++)
        {
            showed |= fShow(i);
        }
        if (showed)
            fSave();
    }

    public bool fCheck(int index)
    {
        if (!fShow(index))
            return false;
        fSave();
        return true;
    }

    public void fClose()
    {
        trophiesWindow.SetActive(false);
    }

    private bool fShow(int index)
    {
        Trophie trophie = TrophiesController.trophies[index];
        if (trophie.showed || !trophie.fIsReached())
            return false;
        trophie.showed = true;
        // A window already open gets the name added below the ones it shows.
        if (!trophiesWindow.activeSelf)
            trophieName.text = string.Empty;
        else
            trophieName.text += "\n";
        trophieName.text += Localizator.fGetText(trophie.key);
        trophiesWindow.SetActive(true);
        return true;
    }

    private void fSave()
    {
        ProfilerSaver.fSaveTrophies();
        ProfilerSaver.fSaveFile();
    }
}
