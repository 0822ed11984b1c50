using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CAssetbundleData
{
    public int ID;
    public string assetBundleName; //The name of the Asset Bundle we wish to load the GameObject from
    public string assetName;//The name of the Asset to download
    public string path;
    public string UIImagePath;
    /// <summary>
    /// Set once a load completes. A non-null value makes GetAssetBundle reuse it without
    /// downloading again.
    /// </summary>
    public GameObject m_DownloadedObj;
    public Sprite m_Sprite;
    public Texture2D m_Texture;

}
