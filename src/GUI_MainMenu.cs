/*
 * Drives the main menu. Start creates the menu music when none exists and hides exitDisable and
 * profilerDisable on mobile. When trophies are off, it hides trophiesDisable and moves
 * exitDisableRect to exitDisablePos. Half a second later it shows ads and sends the scene to
 * analytics. Button handlers open the shop or the exit dialog, quit, or load scenes through the
 * LoaderBar.
 */
using UnityEngine;

public class GUI_MainMenu : MonoBehaviour
{
	public GameObject Shop;
	public GameObject MainTeme;
	public GameObject Exit;
	public GameObject exitDisable;
	public RectTransform exitDisableRect;
	public GameObject trophiesDisable;
	public GameObject profilerDisable;
	public Vector2 exitDisablePos;
	public LoaderBar loader;

	private void Start()
	{
		if (Audio_MainMusick.gate == null)
		{
			UnityEngine.Object.Instantiate<GameObject>(this.MainTeme);
		}
		if (Status.isMobile)
		{
			this.exitDisable.SetActive(false);
			this.profilerDisable.SetActive(false);
		}
		if (!Status.useTrophies)
		{
			this.trophiesDisable.SetActive(false);
			this.exitDisableRect.anchoredPosition = this.exitDisablePos;
		}
		base.Invoke("fShowBanners", 0.5f);
	}

	private void fShowBanners()
	{
		Ad_AdMob.fShow("Bottom");
		Ad_Chartboost.gate.fShow();
		Anal.gate.fSendScene();
	}

	public void fPlay()
	{
		// A saved last-scene code of 1 resumes the mini-game; any other value opens the map.
		if (ProfilerLevelProgress.fLoadLastScene() == 1)
		{
			this.loader.fLoadLevel(Scenes.miniGame);
			return;
		}
		this.loader.fLoadLevel(Scenes.map);
	}

	public void fShop()
	{
		this.Shop.SetActive(true);
	}

	public void fTrophies()
	{
		Status.previousScene = Scenes.mainMenu;
		this.loader.fLoadLevel(Scenes.trophies);
	}

	public void fSureExit()
	{
		this.Exit.SetActive(true);
	}

	public void fExit()
	{
		Application.Quit();
	}

	public void fCancel()
	{
		this.Exit.SetActive(false);
	}
}
