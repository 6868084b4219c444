/*
 * Toggles the help window and, through fShowHelp or fShowRules, the shared pages container
 * together with the chosen page set; one bool shows or hides both.
 */
using UnityEngine;

public class HelpBtn : MonoBehaviour {
    public GameObject window;
    public GameObject pages;
    public GameObject pagesHelp;
    public GameObject pagesRules;

    public void fShowHelp(bool b)
    {
        pages.SetActive(b);
        pagesHelp.SetActive(b);
    }   //показать хелп
    public void fShowRules(bool b)
    {
        pages.SetActive(b);
        pagesRules.SetActive(b);
    }   //показать правила
    public void fShowWindow(bool b)
    {
        window.SetActive(b);
    }   //показать окно хелп правила
}
