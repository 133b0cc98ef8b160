/*
 * Maps TextureRegion asset names to the regions assigned in textureRegions, so other code can look
 * one up with instance.Find. The first instance to wake claims the static slot and fills the
 * dictionary, and any later instance logs an error and destroys its GameObject. If instance is
 * read before any Awake, it searches the scene and builds the dictionary itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class TextureManager : MonoBehaviour
{
    /// <summary>
    /// 通过静态变量持有单例模式
    /// 静态变量会protect单例
    /// </summary>
    private static TextureManager _instance;

    /// <summary>
    /// TextureRegion的名字作为键对象映射
    /// </summary>
    private Dictionary<string, TextureRegion> textureRegionDict = new Dictionary<string, TextureRegion>();

    /// <summary>
    /// 给Inspector看的
    /// </summary>
    public string[] textureRegionPaths;

    /// <summary>
    /// 预设纹理
    /// </summary>
    [SerializeField]
    public TextureRegion[] textureRegions;

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            Init();
        }
        else if (_instance != this)
        {
            Debug.LogError("More than one GarageTextureManager");
            Destroy(gameObject);
        }
    }

    private void Init()
    {
		//把纹理按名字填入字典
        foreach (TextureRegion tr in textureRegions)
        {
            // When two regions share a name, the first one in the array wins and the later ones
            // are skipped without notice.
            if (textureRegionDict.ContainsKey(tr.name))
                continue;
            textureRegionDict.Add(tr.name, tr);
        }
    }

    /// <summary>
    /// TextureRegion寻找函数
    /// 以名字为键查找
    /// </summary>
    /// <param name="_path"></param>
    /// <returns></returns>
    public TextureRegion Find(string _path)
    {
        TextureRegion _tr = null;
        // A missing name logs an error and returns null instead of throwing, so callers must
        // handle null.
        textureRegionDict.TryGetValue(_path, out _tr);
        if (_tr == null)
        {
            Debug.LogError("No Texture:" + _path);
        }
        return _tr;
    }

    void OnDestroy()
    {
        // Only the instance that owns the slot clears it, so destroying a duplicate doesn't reset
        // the singleton.
        if (_instance == this)
        {
            _instance = null;
        }
    }

    /// <summary>
    /// 单例
    /// </summary>
    public static TextureManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(TextureManager)) as TextureManager;
                // When this runs before Awake, Awake then finds _instance already equal to this
                // and skips Init, so the dictionary isn't filled twice.
                _instance.Init();
            }
            return _instance;
        }
    }
}
