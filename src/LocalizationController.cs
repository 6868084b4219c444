/*
 * On Awake, fills each listed text with its localized string and then removes the component;
 * entries without a text object are skipped. LocalizationModule also requests font glyphs again so
 * the new characters render.
 */
using UnityEngine;

public class LocalizationController : MonoBehaviour {
    public LocalizationModule[] LM;

    void Awake() {
        for (int i = 0; i < LM.Length; i++)
        {        
            if (LM[i].localizableText != null)
            {            
                LM[i].fLocalizeText();
            }
        }
        Destroy(this);
	}	
}
[System.Serializable]
public class LocalizationModule
{
    public string key;
    public UnityEngine.UI.Text localizableText;
    public void fLocalizeText()
    {           
        localizableText.text = Localizator.fGetText(key);
        fResetText(true);
    }
    
    public void fResetText(bool deleteFontCharacterInfo = false)
    {
        if (localizableText)
        {
            // Drops cached glyph data before characters for the current text, size and style are
            // requested again.
            if (deleteFontCharacterInfo)
            {
                localizableText.font.characterInfo = null;
            }
            localizableText.font.RequestCharactersInTexture(localizableText.text, localizableText.fontSize, localizableText.fontStyle);
            localizableText.FontTextureChanged();
        }
    }
}
