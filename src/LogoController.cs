/*
 * Picks the logo sprite for the current platform and language on Awake. The first platform entry
 * whose language case matches sets the sprite and ends the search; otherwise the image keeps its
 * sprite.
 */
using UnityEngine;

public class LogoController: MonoBehaviour
{
    public UnityEngine.UI.Image logoImage;
    public Logo[] logotypes;      

    void Awake()
    {
        for (int i = 0; i < logotypes.Length; i++)
        {
            if (logotypes[i].platform == Status.platform)
            {
                // An unrecognised language falls out of the switch, and the loop moves on to later
                // entries.
                switch (Status.language)
                {
                    case "ru":
                        logoImage.sprite = logotypes[i].logoRu;
                        return;
                    case "en":
                        logoImage.sprite = logotypes[i].logoEn;
                        return;
                    case "de":
                        logoImage.sprite = logotypes[i].logoDe;
                        return;
                    case "fr":
                        logoImage.sprite = logotypes[i].logoFr;
                        return;
                }
            }
        }
    }
}
[System.Serializable]
public class Logo
{
    public string platform;
    public Sprite logoRu;
    public Sprite logoEn;
    public Sprite logoDe;
    public Sprite logoFr;
}
