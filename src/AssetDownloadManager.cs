using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using AssetBundles;

/// <summary>
/// Loads GameObjects from asset bundles and stores each result on every m_lstOfAssetBundleData
/// entry with the same bundle and asset name.
/// </summary>
public class AssetDownloadManager : MonoBehaviour
{

    public static AssetDownloadManager assetDownloadManager;

    public const string AssetBundlesOutputPath = "/AssetBundles/";

    public string assetBundleName; //The name of the Asset Bundle we wish to load the GameObject from
    public string assetName;//The name of the Asset to download

    public GameObject objDownloaded;
    GameObject ludoBoardDownloaded;
    GameObject lbSide;
    GameObject ltSide;
    GameObject rtSide;
    GameObject rbSide;
    GameObject pawn;
    GameObject pawn1;
    GameObject pawn2;
    GameObject pawn3;

    bool availableToUse;

    AudioSource ingamesound;
    AudioSource killsound;

    public List<CAssetbundleData> m_lstOfAssetBundleData;

    AssetDownloadManager()
    {
        assetDownloadManager = this;
    }

    /// <summary>
    /// Returns the static instance, which the constructor and Start both assign.
    /// </summary>
    public static AssetDownloadManager GetAssetDownloadManagerInstance()
    {
        {
            if (assetDownloadManager == null)
            {
                assetDownloadManager = new GameObject("AssetDownloadManager").AddComponent<AssetDownloadManager>();
            }

            return assetDownloadManager;
        }
    }

    private void Start()
    {
        assetDownloadManager = this;
        // The manifest download in Initialize must finish before any asset load, so both steps run
        // in order inside one coroutine.
        StartCoroutine("InitAssetBundle");
    }
    public IEnumerator InitAssetBundle()
    {
        yield return StartCoroutine(Initialize());
        yield return StartCoroutine(InstantiateGameObjectAsync(assetBundleName, assetName));
    }
    public void StartDownload(string a_assetBundleName, string a_assetName)
    {
        assetBundleName = a_assetBundleName;
        assetName = a_assetName;
        StartCoroutine(InstantiateGameObjectAsync(a_assetBundleName, a_assetName));
    }
    protected IEnumerator Initialize()
    {
        //This makes sure it will not be destroyed when going to a different scene.
        DontDestroyOnLoad(gameObject);

        //Initializes asset bundle namager to load assets from Web. And sets the URL from which we need to load the Asset Bundles
        InitializeSourceURL();
        //Initialize asset bundle manager with URL path. Manifest download which holds all asset bundle links data 
        var request = AssetBundleManager.Initialize();
        if (request != null)
            yield return StartCoroutine(request);
    }
    /// <summary>
    /// If LoadAssetAsync returns null, the coroutine ends before availableToUse or any entry is
    /// set. If the asset is missing, matching entries are set to null and the log reports "was
    /// not".
    /// </summary>
    protected IEnumerator InstantiateGameObjectAsync(string assetBundleName, string assetName)
    {
        float startTime = Time.realtimeSinceStartup;
        //This is simply to get the elapsed time for this phase of AssetLoading.
        AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, typeof(GameObject));
        if (request == null)
            yield break;
        yield return StartCoroutine(request);

        //Get the asset that has been downloaded from the Asset Bundle
        objDownloaded = request.GetAsset<GameObject>();

        availableToUse = true;

        // Entries with duplicate bundle and asset names all get the same object.
        foreach (CAssetbundleData data in m_lstOfAssetBundleData)
        {
            if ((data.assetBundleName == assetBundleName) && (data.assetName == assetName))
            {
                data.m_DownloadedObj = objDownloaded;
            }
        }
        Debug.Log("************Download Completed***************");

        // Includes the wait for the download, not just the instantiation.
        float elapsedTime = Time.realtimeSinceStartup - startTime;
        Debug.Log(assetName + (objDownloaded == null ? " was not" : " was") + " loaded successfully in " + elapsedTime + " seconds");
    }
    /// <summary>
    /// The source URL is set statically on AssetBundleManager, so it applies to every load started
    /// after this call.
    /// </summary>
    void InitializeSourceURL(string a_serverPath)
    {
        AssetBundleManager.SetSourceAssetBundleURL(a_serverPath);

    }
    void InitializeSourceURL()
    {
        Debug.Log(Application.dataPath + "/");
        //Base URL from which the Asset Bundles are loaded.
        AssetBundleManager.SetSourceAssetBundleURL("https://assets.example/images");
    }
    void Update()
    {

    }

    /// <summary>
    /// Returns nothing. objDownloaded changes only when the load coroutine finishes, except on a
    /// cache hit. Every entry with a matching ID is handled, so duplicate IDs start one load each.
    /// path must not be null, because Equals is called on it.
    /// </summary>
    public void GetAssetBundle(int a_ID)
    {
        foreach (CAssetbundleData data in m_lstOfAssetBundleData)
        {
            if (a_ID == data.ID)
            {
                if (data.m_DownloadedObj != null)
                {
                    objDownloaded = data.m_DownloadedObj;
                }
                else
                {
                    availableToUse = false;

                    // An empty path falls back to the default base URL.
                    if (data.path.Equals(string.Empty))
                    {
                        InitializeSourceURL();
                    }
                    else
                    {
                        InitializeSourceURL(data.path);
                    }
                    StartCoroutine(InstantiateGameObjectAsync(data));
                }
            }
        }
    }
    protected IEnumerator InstantiateGameObjectAsync(CAssetbundleData data)
    {
        float startTime = Time.realtimeSinceStartup;
        AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(data.assetBundleName, data.assetName, typeof(GameObject));
        if (request == null)
            yield break;
        yield return StartCoroutine(request);

        objDownloaded = request.GetAsset<GameObject>();
        // The entry passed in is set first, then any other entry naming the same bundle and asset.
        data.m_DownloadedObj = objDownloaded;
        Debug.Log("************Download Completed***************");
        foreach (CAssetbundleData datas in m_lstOfAssetBundleData)
        {
            if ((datas.assetBundleName == data.assetBundleName) && (datas.assetName == data.assetName))
            {
                datas.m_DownloadedObj = objDownloaded;
            }
        }
        float elapsedTime = Time.realtimeSinceStartup - startTime;
        Debug.Log(data.assetName + (objDownloaded == null ? " was not" : " was") + " loaded successfully in " + elapsedTime + " seconds");
    }
}
