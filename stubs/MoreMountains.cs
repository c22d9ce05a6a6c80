// Stand-in for the MoreMountains assets (PersistentSingleton and the Corgi Engine's SoundManager),
// outside code that is not served here. SoundManager plays no sound: it records whether music plays.
using UnityEngine;

namespace MoreMountains.Tools
{
	public class PersistentSingleton<T> : MonoBehaviour where T : Component, new()
	{
		static T instance;

		/// <summary>
		/// The T in the scene, or a new object holding one; it survives scene loads.
		/// </summary>
		public static T Instance {
			get {
				if (!instance) {
					instance = FindObjectOfType<T> () ?? new GameObject (typeof(T).Name).AddComponent<T> ();
					DontDestroyOnLoad (instance.gameObject);
				}
				return instance;
			}
		}
	}
}

namespace MoreMountains.CorgiEngine
{
	public class SoundManager : MoreMountains.Tools.PersistentSingleton<SoundManager>
	{
		public bool musicPlaying;

		public void playMusic ()
		{
			musicPlaying = true;
		}

		public void stopMusic ()
		{
			musicPlaying = false;
		}
	}
}
