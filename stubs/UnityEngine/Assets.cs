// Plain stand-in of the Unity engine's asset loading: the game's art and sound are missing, so
// every bundle, texture, clip and prefab loaded is a blank placeholder.
using System;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		public int width { get { return 1; } }
		public int height { get { return 1; } }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, name = texture.name };
		}
	}

	/// <summary>A one-second silent clip.</summary>
	public class AudioClip : Object
	{
		public float length { get { return 1f; } }
	}

	public class AssetBundle : Object
	{
		public static AssetBundle LoadFromFile(string path)
		{
			return new AssetBundle { name = path };
		}

		public T LoadAsset<T>(string name) where T : Object, new()
		{
			return new T { name = name };
		}
	}

	/// <summary>A download that is done at once.</summary>
	public class WWW : IDisposable
	{
		public AssetBundle assetBundle { get; private set; }

		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			return new WWW { assetBundle = AssetBundle.LoadFromFile(url) };
		}

		public void Dispose() { }
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			if (typeof(T) == typeof(GameObject)) return new GameObject(path.Substring(path.LastIndexOf('/') + 1), false) as T;
			T asset = (T)Activator.CreateInstance(typeof(T));
			asset.name = path;
			return asset;
		}

		public static void UnloadUnusedAssets() { }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { }
}
