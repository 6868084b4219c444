/*
 * Shows splash images one at a time, then loads the loader scene. If a logo folder sits beside the
 * data folder, splash1…N as .png, or .jpg if no .png exists, replace the built-in images in order.
 * Otherwise defaultSplashes built-in images are used. Update fades each image's alpha toward its
 * target, and the fHide and fShow timers walk the sequence. Any key skips to the next image.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class Splasher : MonoBehaviour
{
    private const float SHOW_TIME = 1;
    private const float HIDE_TIME = 3;

    public int defaultSplashes;
    public Image[] splash = new Image[3];
    public RectTransform[] splashRect = new RectTransform[3];
    int show;
    private float[] splashTarget;
    private bool isStarted;
    private int count;

    IEnumerator Start()
    {
        if (Directory.Exists(Application.dataPath + "/../logo"))
        {
            for (int i = 0; i < splash.Length; i++)
            {
                string pngWay = Application.dataPath + "/../logo/splash" + (i + 1) + ".png";
                string jpgWay = Application.dataPath + "/../logo/splash" + (i + 1) + ".jpg";
                // A missing file is skipped; each found image takes the next slot.
                string curWay = File.Exists(pngWay) ? pngWay : (File.Exists(jpgWay) ? jpgWay : string.Empty);
                if (curWay == string.Empty)
                    continue;
                // The file loads through a file URL and the coroutine waits for it before the
                // sprite is built.
                WWW www = new WWW("file:///" + curWay);
                yield return www;
                // The sprite takes the texture's full pixel size, with its pivot at the
                // bottom-left and 10 pixels per unit.
                splash[count].sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0), 10f);
                splashRect[count].sizeDelta = new Vector2(www.texture.width, www.texture.height);
                www.Dispose();
                count++;
            }
            // Only the first splash starts visible; with no image found the built-in splashes are
            // shown.
            if (count == 0)
                count = defaultSplashes;
            // count must be at least 1 and no more than splash.Length, since the first target and
            // each splash index depend on it.
            splashTarget = new float[count];
            splashTarget[0] = 1;
            Invoke("fHide", HIDE_TIME);
            isStarted = true;
        }
        else
        {
            count = defaultSplashes;
            splashTarget = new float[count];
            splashTarget[0] = 1;
            Invoke("fHide", HIDE_TIME);
            isStarted = true;
        }
    }

    void Update()
    {
        if (!isStarted)
            return;
        for (int i = 0; i < count; i++)
        {
            // Alpha moves by at most 1 per second, and the colour is reset to white each frame.
            splash[i].color = new Color(1, 1, 1, Mathf.MoveTowards(splash[i].color.a, splashTarget[i], Time.deltaTime));
        }
        if (Input.anyKeyDown)
        {
            for (int i = 0; i < count; i++)
            {
                splashTarget[i] = 0;
            }
            // A key press cancels the pending timer and moves straight to the next image, skipping
            // the one-second gap.
            CancelInvoke();
            fShow();
        }

    }

    void fHide()
    {
        for (int i = 0; i < count; i++)
        {
            splashTarget[i] = 0;
        }
        Invoke("fShow", SHOW_TIME);
    }

    void fShow()
    {
        // With two images, each is visible for 3 seconds with a 1-second gap, and the third fShow
        // call loads the loader.
        show++;
        if (show >= count)
            SceneManager.fLoadScene(Scenes.loader);
        else
        {
            splashTarget[show] = 1;
            Invoke("fHide", HIDE_TIME);
        }
    }
}
