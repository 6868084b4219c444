/*
 * Pages through either the help set or the rules set. fIsHelpPage must run first, because it
 * chooses HP, which every paging method reads. fSetPage starts a slide that FixedUpdate plays
 * while the component is enabled, and the dots and arrow buttons follow the page. Swipe turns
 * pages through the ISwipe calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpController : MonoBehaviour, ISwipe {
    public GUI_ButtonState btnPrevious;
    public GUI_ButtonState btnNext;
    public Text header;

    [Header ("Objects")]
    public GameObject pagesEnablePC;
    public GameObject pagesEnableMobile;
    public RectTransform pagesHelp;
    public RectTransform pagesRules;

    [Header("Var")]
    public int pagePC;
    public int pageMobile;
    public HelpPages hpHelp;
    public HelpPages hpRules;
    private HelpPages HP;

    public Vector2 pageStep;
    public float scrollTime;
    private ValueOfVector3 V;
    private Vector2 target;

    [Header("Paginations")]
    public Pagin[] paginations;
    public Vector2 paginationsStart;
    public float paginationsSize;
    public float paginationsLength;
    public Sprite paginationsOn;
    public Sprite paginationsOff;

    public LoaderBar loaderBar;

    public void fIsHelpPage(bool help)                                          // переключение между страницами правил и помощи
    {
        HP = help ? hpHelp : hpRules;
        header.text = help ? Localizator.fGetText("help_btn_solving") : Localizator.fGetText("help_btn_gameplay");

        fPaginations();
        fPageEnabled();
    }
    /// <summary>
    /// Centers the visible dots in paginationsLength. With length 300, 5 pages and size 40, padding
    /// is 50, so dot i sits at start.x + 70 + 40 times i.
    /// </summary>
    private void fPaginations()                                                 
    {
        float padding = (paginationsLength - HP.maxPage*paginationsSize) / 2;
        float step = paginationsSize;

        for (int i = 0; i < paginations.Length; i++)
        {
            if (i < HP.maxPage)
            {
                paginations[i].obj.SetActive(true);
            }
            else
            {
                paginations[i].obj.SetActive(false);
            }

            if (i == HP.page)
            {
                paginations[i].img.sprite = paginationsOn;
            }
            else
            {
                paginations[i].img.sprite = paginationsOff;
            }
            paginations[i].rect.anchoredPosition = new Vector2(paginationsStart.x + padding + (step/2) + (step*i), paginationsStart.y);
        }
    }
    /// <summary>
    /// Only the rules page count depends on platform. Disabling the component keeps FixedUpdate
    /// idle until a page change needs it.
    /// </summary>
    private void Start()                                 //запуск страницы помощи
    {
        if (!Status.isMobile)
        {
            pagesEnablePC.SetActive(true);
        }
        else
        {
            pagesEnableMobile.SetActive(true);
        }
        hpRules.maxPage = Status.isMobile ? pageMobile : pagePC;
        enabled = false;
    }

    public void fPreviousPage()                                     //страница назад
    {
        if (HP.page > 0)
        {
            fSetPage(HP.page - 1);
        }
    }

    public void fNextPage()                                         //страница  вперед
    {
        if (HP.page < HP.maxPage - 1)
        {
            fSetPage(HP.page + 1);
        }
    }
    /// <summary>
    /// Target is -page times pageStep, so page 2 with step (800, 0) slides to (-1600, 0) over
    /// scrollTime. The buttons update even when the page is unchanged.
    /// </summary>
    public void fSetPage(int newPage)                               
    {
        if (HP.page != newPage)
        {
            paginations[newPage].img.sprite = paginationsOn;
            paginations[HP.page].img.sprite = paginationsOff;

            HP.page = newPage;
            target = pageStep * (-HP.page);
            V = new ValueOfVector3(HP.pages.anchoredPosition, target, scrollTime);
            enabled = true;
        }
        fPageEnabled();
    }
    private void fPageEnabled()                                        //включить/отключить скролл на первой/последней странице
    {
        btnNext.enabled = HP.page < HP.maxPage - 1;
        btnPrevious.enabled = HP.page > 0;
    }
    /// <summary>
    /// Runs only while enabled and disables itself once the exact target is reached.
    /// </summary>
    private void FixedUpdate()                                         //анимация перелистывания страниц
    {
        if (HP.pages.anchoredPosition != target)
        {
            HP.pages.anchoredPosition = V.fMoveTowards(HP.pages.anchoredPosition);
        }
        else
        {
            enabled = false;
        }
    }

    /// <summary>
    /// Selects the first level of the first pack and deletes saved level progress before loading.
    /// Without a loaderBar it loads the scene directly.
    /// </summary>
    public void fGoTutorial()                                          //переход в обучение
    {
        LVL.gate.LevelSelect = 0;
        LVL.gate.PackSelect = 0;
        LVL.gate.fSetLevelWay(0);
        ProfilerLevelProgress.fDeleteProgress();

        if (loaderBar == null)
        {
            SceneManager.fLoadScene(Scenes.level);
        }
        else
        {
            loaderBar.fLoadLevel();
        }
    }
}

/// <summary>
/// Serialized state for one page set: its sliding container, page count and current page index.
/// </summary>
[System.Serializable]
public class HelpPages
{
    public RectTransform pages;
    public int maxPage;
    public int page;
}
