/*
 * Shows a progress bar while a scene loads additively. fLoadLevel destroys the listed objects,
 * records the level name and starts the load. Update moves the bar toward the load progress and,
 * once full, unloads the active scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoaderBar : MonoBehaviour {

    private const float HALF_LOAD = 0.5f;
    private const float DESTROY_TIME = 0.25f;

    public GameObject loaderBar;
    public string levelName;
    public Image bar;
    public Scrollbar lightSprite;
    [Range(0, 1)]
    public float fillAmount;
    private AsyncOperation async;
    public GameObject[] destroys;

    public void fLoadLevel(string lvl = null)
    {
        loaderBar.SetActive(true);
        for (int i = 0; i < destroys.Length; i++)
            Destroy(destroys[i]);
        // A null argument falls back to the configured levelName.
        LVL.gate.CurrentLevel = lvl == null ? levelName : lvl;
        async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(lvl == null ? levelName : lvl, LoadSceneMode.Additive);
    }

	void Update () {
        // Before a load starts, the target holds at half, and later it only rises, so the bar
        // never moves back.
        if (async == null)
            fillAmount = HALF_LOAD;
        else
        fillAmount = async.progress > fillAmount ? async.progress : fillAmount;

        // The bar moves at most 1 per second, so at deltaTime 0.1 it goes from 0.2 to 0.3 toward
        // 0.5.
        bar.fillAmount = Mathf.MoveTowards(bar.fillAmount,fillAmount, Time.deltaTime);
        lightSprite.value = bar.fillAmount;
        if (bar.fillAmount >= 1)
            Invoke("fDestroyAll", DESTROY_TIME);
	}

    void fDestroyAll()
    {
        SceneManager.fUnloadScene(SceneManager.fGetActiveSceneName());
    }
}
