using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Основной контроллер туторла, тут я управляю вообще всем: отдельным туторлом, анимациями, затениями, выключением итд.
/// </summary>
public class Tutorial_Controller : MonoBehaviour {
    /// <summary>
    /// Мои кастомные анимации для туторла, в основном это движение разных объектов.
    /// </summary>
    public Tutorial_Animations TA;

    /// <summary>
    /// В этом классе всякие данные и компоненты, ссылки и полезные переменные для туторов
    /// </summary>
    public Tutorial_Data TD;

    /// <summary>
    /// Максимум страниц(зависит от типа)
    /// </summary>
    public int maxPage;

    /// <summary>
    /// Страницы для каждого тутора, так как каждый ведет отсчет от 0 странице, статическом переменные переживут его труп, и будут опорными для их индивидуального отсчета
    /// </summary>
    public static int getPage, getPage2, getPage3;

    /// <summary>
    /// Тип туториала: free, prem
    /// </summary>
    public string type;

    /// <summary>
    /// Туториал Free Level 0
    /// </summary>
    public Tutorial_Free_Level0 TFL0;

    /// <summary>
    /// Туториал Free Level 1
    /// </summary>
    public Tutorial_Free_Level1 TFL1;

    /// <summary>
    /// Туториал Free Level 6
    /// </summary>
    public Tutorial_Free_Level6 TFL6;

    /// <summary>
    /// Туториал Premium Level 0
    /// </summary>
    public Tutorial_Prem_Level0 TPL0;

    /// <summary>
    /// Выпадающее окошко закрытия тута
    /// </summary>
    public GameObject closeWindow;

    /// <summary>
    /// Each of the three tutorial levels keeps its own page in a static field, so it survives scene
    /// reloads. Any other level reads 100 and its writes are dropped.
    /// </summary>
    public int page {
        get {
            if (LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 0) {
                return getPage;
            }

            if (LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 1) {
                return getPage2;
            }

            if (LVL.gate.PackSelect == 1 && LVL.gate.LevelSelect == 0) {
                return getPage3;
            }

            // 100 is above every maxPage set in Start, so page >= maxPage holds on other levels.
            return 100;
        }

        set {
            if (LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 0) {
                getPage = value;
            }

            if (LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 1) {
                getPage2 = value;
            }

            if (LVL.gate.PackSelect == 1 && LVL.gate.LevelSelect == 0) {
                getPage3 = value;
            }
        }
    }

    private void Start() {
        //это проверки версий игры(free, prem)
        if (Status.isMobile) {
            // Mobile runs the free tutorial with 23 pages, other platforms the prem one with 20.
            // FL1 and FL6 override this below.
            type = "free";
            maxPage = 23;
        }

        if (!Status.isMobile) {
            type = "prem";
            maxPage = 20;
        }

        //загружаем файл с данными и выводим данные про тутор в базу(пройден ли он итд)
        ProfilerLoader.fLoadTutorial();

        // если тутор пройден: на первом уровне сбрасываем страницы, на остальных закрываем
        if (LVL.gate.tutorialDone) {
            // After completion only level 0 of pack 0 restarts, and it resets all three counters.
            if (LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 0) {
                getPage = getPage2 = getPage3 = 0;
            } else {
                fClose();
                return;
            }
        }

        /*
         * Если страницы кончились и этот тутор больше нельзя показать - выходим
         */
        if(page >= maxPage
            && !(LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 0)
            && !(!LVL.gate.tutorialDone && LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 1)
            && !(!LVL.gate.tutorialDone && LVL.gate.PackSelect == 1 && LVL.gate.LevelSelect == 0)) {
            // Out of pages: close, except on level 0 of pack 0, or on level 1 of pack 0 or level 0
            // of pack 1 while the tutorial is not done.
            fClose();
            return;
        }
        /*
         * Тутор 2 уровня показывается только до 6 страницы
         */
        if (LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 1 && page > 6) {
            // The level 1 tutorial runs only up to page 6.
            fClose();
            return;
        }

        /*
         * Тутор 1 - только в пустой палитре, если есть закрашенные клетки
         * Выходим
         */
        if(LVL.gate.LevelSelect == 0 && LVL.gate.PackSelect == 0 && page == 0 && Griddle.gate.paintedCellsCount > 0) {
            // Page 0 of the first level is shown only on an empty board.
            fClose();
            return;
        }

        /*
         * тутор первого уровня пака 1 на мобилках - выходим
         */
        if(LVL.gate.LevelSelect == 0 && LVL.gate.PackSelect == 1 && Status.isMobile) {
            fClose();
            return;
        }

        //включаем обучалку
        Tutorial_Static.enable = true;

        //выключаем ненужные туторлы, показываем нужный
        TFL0.enabled = type != "prem" && LVL.gate.LevelSelect == 0 && LVL.gate.PackSelect == 0;
        // Only one tutorial is enabled per level; level 0 of pack 0 is split between TFL0 and TPL0
        // by type.
        TFL1.enabled = LVL.gate.LevelSelect == 1 && LVL.gate.PackSelect == 0;
        TFL6.enabled = LVL.gate.LevelSelect == 0 && LVL.gate.PackSelect == 1;
        TPL0.enabled = type == "prem" && LVL.gate.LevelSelect == 0 && LVL.gate.PackSelect == 0;

        //если туторл FL1 - меняем максимальное кол-во страниц для туторла(на мобилках по другому)
        if (TFL1.enabled) {
            // maxPage is set after enabling, because it depends on which tutorial is on.
            maxPage = Status.isMobile ? 12 : 10;
        }

        //если туторл FL6 - меняем максимальное кол-во страниц для туторла
        if (TFL6.enabled) {
            maxPage = 3;
        }

        //пустой тутор: fSkip - страница 0 - включает интерфейс пропусков
        if (LVL.gate.LevelSelect == 0 && LVL.gate.PackSelect == 0 && page == 0) {
            // Page 0 of the first level only shows the skip UI. It returns before fTutorialStart
            // and before paintedPoints is reset; fTutorialStart locks the zoom.
            TD.tutorialUI.SetActive(false);
            TD.tutorialSkiper.SetActive(true);
            return;
        }

        // иначе стартуем
        if (!LVL.gate.tutorialDone) {
            fTutorialStart();
        }

        //обнуляем переменные для туторлов
        Tutorial_Static.paintedPoints = 0;
        Tutorial_Static.enableZoom = false;
    }

    /// <summary>
    /// Закрыть туторл
    /// </summary>
    private void fClose() {
        fTutorialEnd();
        Tutorial_Static.enable = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Старт туториала
    /// </summary>
    public void fTutorialStart() {
        //снимаем паузу
        Status.onPause = false;

        //сохраняем в базу
        LVL.gate.tutorialDone = false;
        // tutorialDone = false is saved at once, so a restart during the tutorial brings it back.
        ProfilerSaver.fSaveShop();
        ProfilerSaver.fSaveFile();

        //включаем интерфейс туторлов и анимаций на объектах(например кресты на ячейках)
        TD.tutorialUI.SetActive(true);
        TD.tutorialSprites.SetActive(true);
        TD.tutorialSkiper.SetActive(false);
        Tutorial_Static.enable = true;
        Tutorial_Static.enableZoom = false;
        Griddle_Scaler.gate.fCheckButton();

        //стартуем со следующей страницы
        fNextSlide();
    }

    /// <summary>
    /// Следующая страница/тутор
    /// </summary>
    public void fNextSlide() {
        //если дошли до максимума - заканчиваем тутор
        if (page >= maxPage) {
            // Reaching maxPage ends the tutorial instead of advancing.
            fTutorialEnd();
            return;
        }

        /*
         * если включен - переключаем его страницы
         */
        if (TFL0.enabled)
            TFL0.fNextSlide();

        if (TFL1.enabled)
            TFL1.fNextSlide();

        if (TFL6.enabled)
            TFL6.fNextSlide();

        if (TPL0.enabled)
            TPL0.fNextSlide();
    }

    /// <summary>
    /// Заканчиваем туторлы
    /// </summary>
    public void fTutorialEnd() {
        /*
         * отключаем все, чтоб ничего не мигало и не работало лишнего
         */
        TA.StopAllCoroutines();

        // Fixed 10x10 board: every cell is unlocked again and its blink coroutines are stopped.
        for (int i = 0; i < 10; i++) {
            for (int j = 0; j < 10; j++) {
                Tutorial_Static.okAvaliable[i, j] = true;
                Tutorial_Static.crossAvaliable[i, j] = true;

                Griddle.gate.cellsScript[i, j].StopAllCoroutines();
                Griddle.gate.cellsScript[i, j].fResetBoard();
            }
        }

        /*
         * выключаем все UI, которое связанно с туторлами
         */
        for(int i = 0;i < TD.hiders.Length; i++) {
            TD.hiders[i].SetActive(false);
        }

        TD.tutorialUI.SetActive(false);
        TD.tutorialSprites.SetActive(false);
        TD.tutorialSpritesUI.SetActive(false);
        TD.tutorialSkiper.SetActive(false);

        //отключаем этот класс
        Tutorial_Static.enable = false;
        Tutorial_Static.enableZoom = true;
        Griddle_Scaler.gate.fCheckButton();

        //если попали на 2 уровень, сдвигаем страницу тутора вперед(с контроллером 1 уровня)
        if(LVL.gate.PackSelect == 0 && LVL.gate.LevelSelect == 1) {
            // On level 1 of pack 0 ending moves the page forward; elsewhere it goes back to 0.
            // OnDestroy later steps it back by one.
            page++;
        } else {
            // иначе других страниц нет, сбрасываем к 0
            page = 0;
        }

        // Turning the component off ends its own Update and MonoBehaviour callbacks.
        enabled = false;
    }

    /// <summary>
    /// Показать окно с выходом
    /// </summary>
    public void fShowCloseWindow() {
        // Status.onPause freezes every tutorial animation loop, which only yield while it is set.
        Status.onPause = true;
        closeWindow.SetActive(true);
    }

    /// <summary>
    /// Спрятать окно с выходом
    /// </summary>
    public void fHideCloseWindow() {
        Status.onPause = false;
        closeWindow.SetActive(false);
    }

    /// <summary>
    /// Закоынчить тутор
    /// </summary>
    public void fTutorialClose() {
        //выходим
        fHideCloseWindow();

        // регистрируем пройденный тутор(чтобы не вылезал каждый раз)
        LVL.gate.tutorialDone = true;

        // пройдено, значит страницу ставим в 1
        page = 1;

        //сохраняем в базу
        ProfilerSaver.fSaveShop();
        // tutorialDone and page 1 are saved before fTutorialEnd runs.
        ProfilerSaver.fSaveFile();

        //заканчиваем
        fTutorialEnd();
    }

    /// <summary>
    /// Steps the current level's page back by one, never below 0, then saves. This also applies
    /// after fTutorialEnd has already changed the page.
    /// </summary>
    private void OnDestroy() {
        /*
         * при выключении(полном, только небольшой фикс от бага)
         * если страницы есть то сдвигаем её на 1 назад
         */
        if (page > 0)
            page--;
        
        // сохраняем в базу и выгружаем
        ProfilerSaver.fSaveTutorial();
        ProfilerSaver.fSaveFile();
        // the tutorial ends with its level: the map's shop and other levels are free of it
        Tutorial_Static.enable = false;
        Tutorial_Static.enableZoom = true;
    }
}
