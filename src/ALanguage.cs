/*
 * Keeps the chosen language in a lazily created singleton that is backed by PlayerPrefs, and draws
 * and handles a language picker. The caller must run Awake before OnGUI or Update, because both
 * use the sprites that Awake loads. Update returns true when a language button or the shown return
 * button is pressed, and picking a language also saves it.
 */
using UnityEngine;

/// <summary>
/// <para>Unity3D語系功能 2013/03/07</para>
/// <para>用btn.png和return.png製作之語系頁面 2013/06/25</para>
/// </summary>
public class ALanguage{

    /// <summary>
    /// Created on the first getInstace call and shared by every later caller.
    /// </summary>
    private static ALanguage Instance = null;

    /// <summary>
    /// Entry i matches button sprite i and is the index that getLanguageIndex returns.
    /// </summary>
    public static SystemLanguage[] languagelist = new SystemLanguage[]{
        SystemLanguage.English,
        SystemLanguage.Chinese
    };
    
    private const string LANGUAGE = "LANGUAGE";

    private Sprite[] sprite_button;
    private Sprite sprite_return;
    private Sprite sprite_background;

    /// <summary>
    /// 語系選單之顯示判斷
    /// </summary>
    public bool isshowreturn = false;

    private SystemLanguage language = SystemLanguage.Unknown;

    public ALanguage()
    {
        // The value is Unknown when nothing has been saved, and isSelectLanaguage reports that as
        // no choice made.
        language = (SystemLanguage)PlayerPrefs.GetInt(LANGUAGE, (int)SystemLanguage.Unknown);
    }

    public static ALanguage getInstace()
    {
        if (Instance == null)
        {
            Instance = new ALanguage();
        }

        return Instance;
    }

    public void Awake()
    {
        sprite_background = new Sprite((Texture)Resources.Load("change00"),1,1);

        sprite_button = new Sprite[ALanguage.languagelist.Length];
        for (int i = 0; i < sprite_button.Length; i++){
            // One sprite is loaded for each languagelist entry, from resources named button_lang0,
            // button_lang1 and so on, so adding a language needs a matching texture.
            sprite_button[i] = new Sprite((Texture)Resources.Load("button_lang" + i), 1, 1);
        }

        sprite_return = new Sprite((Texture)Resources.Load("button_return"),1,1);

    }

    public void OnGUI()
    {
        GUIUtility.ScaleAroundPivot(GameManager.ScreenScale, GameManager.pivotPoint);

        sprite_background.paint();

        // Buttons are spaced two heights apart, starting one height above the centered spot.
        // Example: a height of 600 and a button of 100 give beging_y 250, so y is 150 and 350 for
        // two buttons.
        int beging_y = (Main.height-sprite_button[0].getHeight())/2;

        int button_height = sprite_button[0].getHeight();

        for (int i = 0; i < sprite_button.Length; i++)
        {
            int y = beging_y - button_height + i*2*button_height;
            sprite_button[i].setPosition((Main.width - sprite_button[i].getWidth()) / 2,y);
            sprite_button[i].paint();
        }

        if(isshowreturn){
            // Anchored to the bottom-right corner of the design area.
            sprite_return.setPosition(Main.width-sprite_return.getWidth(),Main.height- sprite_return.getHeight());
            sprite_return.paint();
        }
    }

    public bool Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            for (int i = 0; i < sprite_button.Length; i++)
            {
                // Buttons are checked in list order and the first hit wins; the choice is saved
                // before returning.
                if (sprite_button[i].isColide(GameManager.getFixDownPos()))
                {
                    setLanguage(languagelist[i]);
                    return true;
                }
            }

            if (isshowreturn && sprite_return.isColide(GameManager.getFixDownPos()))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 判斷是否已經選擇語系
    /// </summary>
    /// <returns>True:已有存選擇語系</returns>
    public bool isSelectLanaguage(){
        return !(language == SystemLanguage.Unknown);
    }

    public int getLanguageIndex()
    {
        for (int i = 0; i < languagelist.Length; i++)
        {
            if (languagelist[i] == language)
            {
                return i;
            }
        }

        // Returns -1 when the stored language is not in languagelist, which includes Unknown.
        return -1;
    }

    /// <summary>
    /// 取得語系
    /// </summary>
    /// <returns></returns>
    public SystemLanguage getLanguage(){
        return language;
    }

    /// <summary>
    /// 設定語系
    /// </summary>
    /// <param name="ilanguage">語系</param>
    public void setLanguage(SystemLanguage ilanguage){
        language = ilanguage;
        PlayerPrefs.SetInt(LANGUAGE, (int)language);
    }

    /// <summary>
    /// 取得系統預設語系
    /// </summary>
    public void DefaultLanguage(){

        // Stores the device language even when languagelist lacks it, so getLanguageIndex may then
        // return -1.
        language = Application.systemLanguage;
        PlayerPrefs.SetInt(LANGUAGE, (int)language);
    }
}
