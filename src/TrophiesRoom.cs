/*
 * Shows the trophies page by page, one per names slot: Start draws the first page, and the swipe
 * methods shift the page within its bounds and then redraw. Each slot gets the localized name and
 * the progress capped at the target, and slots past the last trophy are blanked.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The trophies scene: each trophy's name and progress, names.Length trophies a page.
/// </summary>
public class TrophiesRoom : MonoBehaviour, ISwipe
{
    public Text[] names;
    public Text[] counts;
    public Text pageText;
    private int page;

    private void Start()
    {
        fShowPage();
    }

    private int fMaxPage()
    {
        // Ceiling division: 13 trophies in 5 slots give (13 + 4) / 5 = 3 pages.
        return (TrophiesController.trophies.Length + names.Length - 1) / names.Length;
    }

    public void fNextPage()
    {
        if (page < fMaxPage() - 1)
        {
            page++;
            fShowPage();
        }
    }

    public void fPreviousPage()
    {
        if (page > 0)
        {
            page--;
            fShowPage();
        }
    }

    private void fShowPage()
    {
        for (int i = 0; i < names.Length; i++)
        {
            int index = page * names.Length + i;
            if (index < TrophiesController.trophies.Length)
            {
                Trophie trophie = TrophiesController.trophies[index];
                names[i].text = Localizator.fGetText(trophie.key);
                // Capped so that an overshooting counter reads 5/5, not 7/5.
                counts[i].text = Mathf.Min(trophie.amount, trophie.amountToGet) + "/" + trophie.amountToGet;
            }
            else
            {
                // Slots past the last trophy stay empty.
                names[i].text = string.Empty;
                counts[i].text = string.Empty;
            }
        }
        pageText.text = (page + 1) + "/" + fMaxPage();
    }

    public void fBack()
    {
        SceneManager.fLoadScene(Status.previousScene);
    }
}
