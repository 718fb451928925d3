/*
 * Sets the object's local scale to a per-language value from the Inspector, chosen by the current
 * Localization language. Awake saves the starting scale. Start, which SetStartLAng also calls
 * after it sets the language, picks the matching vector and passes it to Shrink.
 */
using UnityEngine;

public class TempLangShrink : MonoBehaviour
{
    public Vector2 whatScaleAng;
    public Vector2 whatScalePol;
    public Vector2 whatScaleBraz;
    public Vector2 whatScaleChin;
    public Vector2 whatScaleFr;
    public Vector2 whatScaleGer;
    public Vector2 whatScaleIt;
    public Vector2 whatScaleJap;
    public Vector2 whatScaleRus;
    public Vector2 whatScaleSpa;

    public Vector2 defaultScale;
    
    void Awake()
    {
        // Only x and y of the starting localScale are kept, since the field is a Vector2.
        defaultScale = transform.localScale;
    }

    public void Start()
    {
        string lang = Localization.instance.currentLanguage;
        switch (lang)
        {
            // A language with no case here leaves the scale unchanged.
            case "English": Shrink(whatScaleAng); break;
            case "Polish": Shrink(whatScalePol); break;
            case "Portuguese": Shrink(whatScaleBraz); break;
            case "Chinese": Shrink(whatScaleChin); break;
            case "French": Shrink(whatScaleFr); break;
            case "German": Shrink(whatScaleGer); break;
            case "Italian": Shrink(whatScaleIt); break;
            case "Japanese": Shrink(whatScaleJap); break;
            case "Russian": Shrink(whatScaleRus); break;
            case "Spanish": Shrink(whatScaleSpa); break;
        }
    }

    void Shrink(Vector2 scale)
    {
        // A zero or negative x means no override for this language, so the saved default is
        // restored; assigning a Vector2 to localScale sets z to 0.
        if (scale.x > 0)
            transform.localScale = scale;
        else
            transform.localScale = defaultScale;

    }
}
