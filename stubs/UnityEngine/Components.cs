// Stand-in for Unity's script base class and built-in components (MonoBehaviour, Camera, audio, animation, physics bodies).
// There is no renderer, sound device or physics engine here: these hold the state the scripts set and read.
using System;
using System.Collections;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		public Coroutine StartCoroutine(string methodName) {
			return Engine.StartRoutine(this, (IEnumerator)Engine.Send(this, methodName), methodName);
		}
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine, null); }
		public void StopCoroutine(string methodName) { Engine.StopRoutines(this, methodName); }
		public void StopAllCoroutines() { Engine.StopRoutines(this, null); }
		public void Invoke(string methodName, float time) { Engine.AddCall(this, methodName, time, 0); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddCall(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Engine.CancelCalls(this); }
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction {
		public bool isDone { get { return Engine.pendingLevel == null; } }
	}

	// An orthographic camera of size 1, as NGUI's UI camera is: one world unit is half the screen's height.
	public class Camera : Behaviour {
		public float depth;

		public static Camera main {
			get {
				foreach (var go in Engine.Objects) {
					var cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled && go.tag == "MainCamera" && go.activeInHierarchy) return cam;
				}
				return null;
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 p = position - transform.position;
			float unit = Screen.height / 2f;
			return new Vector3(p.x * unit + Screen.width / 2f, p.y * unit + Screen.height / 2f, p.z);
		}
	}

	public class AudioListener : Behaviour {
		public static float volume = 1;
	}

	public class GUILayer : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip, float volumeScale) {
			Console.WriteLine("PlayOneShot " + clip.name);
		}
	}

	public class AnimationClip : Object { }

	public class Animation : Behaviour {
		public string playing;
		public void CrossFade(string animation, float fadeLength) { playing = animation; }
	}

	public class Renderer : Behaviour { }
	public class Rigidbody : Component { public bool isKinematic; }
	public class Collider : Component { }

	public struct ContactPoint {
		public Vector3 point;
	}

	public class Collision {
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		// A texture of a PNG's size, or null when the bytes are no PNG.
		internal static Texture2D FromPng(byte[] png) {
			if (png.Length < 24 || png[0] != 0x89 || png[1] != 'P' || png[2] != 'N' || png[3] != 'G') return null;
			return new Texture2D { width = BigEndian(png, 16), height = BigEndian(png, 20) };
		}

		static int BigEndian(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }
	}
}
