/*
 * Swaps a renderer's main texture for the texture of the same name in the current language's
 * folder. It also offers Resources.Load wrappers that prefix that folder. English maps to enus,
 * and every other language, Unknown included, maps to zhtw.
 */
using UnityEngine;

/// <summary>
/// 語系與圖檔之結合
/// </summary>
public class AResources : MonoBehaviour {

    private const string Path_English = "enus";
    private const string Path_Chinese = "zhtw";
    
    // Use this for initialization
    public void Awake()
    {
        MeshRenderer mr = GetComponent<MeshRenderer>();
        // The texture already on the material only supplies the name, and the loaded texture
        // replaces it.
        Texture tex = (Texture)Load(mr.material.GetTexture("_MainTex").name);
        mr.material.SetTexture("_MainTex", tex);
    }
    
    /// <summary>
    /// 載入語系圖檔
    /// </summary>
    /// <param name="path">to local path</param>
    /// <param name="type">object type</param>
    /// <returns>Assets</returns>
    public static Object Load(string path, System.Type type)
    {
        string languagepath = getLanguagePath()+"/";
        
        return Resources.Load(languagepath + path, type);
    }
    
    public static Object Load(string path)
    {
        string languagepath = getLanguagePath()+"/";

        return Resources.Load(languagepath + path);
    }
    
    public static string getLanguagePath()
    {
        switch (ALanguage.getInstace().getLanguage())
        {
            case SystemLanguage.English:
                return Path_English;
            case SystemLanguage.Chinese:
            default:
                return Path_Chinese;
        }
    }
}
