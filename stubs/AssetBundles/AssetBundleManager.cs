// Stand-in for Unity's "AssetBundle Manager" sample (namespace AssetBundles): downloads the manifest
// and bundles from the source URL with WWW. No server here serves asset bundles, so every download
// ends with an error and every load finishes with no asset; the game keeps its built-in board.
using System;
using System.Collections;
using UnityEngine;

namespace AssetBundles
{
    /// <summary>A download step a coroutine can wait on (an IEnumerator that runs until done).</summary>
    public abstract class AssetBundleLoadOperation : IEnumerator
    {
        public object Current { get { return null; } }

        public bool MoveNext()
        {
            return !IsDone();
        }

        public void Reset()
        {
        }

        public abstract bool IsDone();
    }

    public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
    {
        public abstract T GetAsset<T>() where T : UnityEngine.Object;
    }

    /// <summary>Loads one asset: downloads its bundle, then takes the asset out of it.</summary>
    public class AssetBundleLoadAssetOperationFull : AssetBundleLoadAssetOperation
    {
        private readonly string m_BundleName;
        private readonly string m_AssetName;
        private readonly WWW m_Download;
        private bool m_Reported;

        public AssetBundleLoadAssetOperationFull(string bundleName, string assetName, string url)
        {
            m_BundleName = bundleName;
            m_AssetName = assetName;
            m_Download = new WWW(url);
        }

        public override bool IsDone()
        {
            if (!m_Download.isDone)
                return false;
            if (!m_Reported && m_Download.error != null)
                Debug.Log("Failed downloading bundle " + m_BundleName + " from " + m_Download.url + ": " + m_Download.error);
            m_Reported = true;
            return true;
        }

        public override T GetAsset<T>()
        {
            // A bundle is only ever a failed download here, so it holds no asset.
            if (m_Download.isDone && m_Download.error == null)
                Debug.Log("Bundle " + m_BundleName + " is not a readable asset bundle; no " + m_AssetName);
            return null;
        }
    }

    /// <summary>Downloads the manifest that lists the bundles.</summary>
    public class AssetBundleLoadManifestOperation : AssetBundleLoadOperation
    {
        private readonly WWW m_Download;
        private bool m_Reported;

        public AssetBundleLoadManifestOperation(string url)
        {
            m_Download = new WWW(url);
        }

        public override bool IsDone()
        {
            if (!m_Download.isDone)
                return false;
            if (!m_Reported)
                Debug.Log(m_Download.error != null
                    ? "Failed downloading the asset bundle manifest from " + m_Download.url + ": " + m_Download.error
                    : "The asset bundle manifest at " + m_Download.url + " is not readable");
            m_Reported = true;
            return true;
        }
    }

    public static class AssetBundleManager
    {
        public const string ManifestName = "AssetBundles";

        public static string BaseDownloadingURL { get; private set; }

        public static void SetSourceAssetBundleURL(string absolutePath)
        {
            BaseDownloadingURL = absolutePath == null ? null : absolutePath.TrimEnd('/') + "/";
        }

        /// <summary>Starts the manifest download; yield the returned operation to wait for it.</summary>
        public static AssetBundleLoadManifestOperation Initialize()
        {
            return new AssetBundleLoadManifestOperation(BaseDownloadingURL + ManifestName);
        }

        public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, Type type)
        {
            return new AssetBundleLoadAssetOperationFull(assetBundleName, assetName, BaseDownloadingURL + assetBundleName);
        }
    }
}
