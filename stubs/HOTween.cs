// Stand-in for HOTween (Holoville.HOTween): To tweens a Vector3 field of a component, such as a Transform's localPosition, over a duration.
using System;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween {
	public enum EaseType { Linear, EaseInExpo }

	public class TweenParms {
		internal string property;
		internal Vector3 endValue;
		internal EaseType ease;

		public TweenParms Prop(string propertyName, object endVal) {
			property = propertyName;
			endValue = (Vector3)endVal;
			return this;
		}

		public TweenParms Ease(EaseType easeType) {
			ease = easeType;
			return this;
		}
	}

	public class Tweener : MonoBehaviour {
		internal object target;
		internal TweenParms parms;
		internal float duration;
		float clock;
		Vector3 start;
		FieldInfo field;

		void Start() {
			// Only a public field of this name is looked up, whereas HOTween also tweens
			// properties; Prop likewise accepts only a Vector3 end value.
			field = target.GetType().GetField(parms.property);
			start = (Vector3)field.GetValue(target);
		}

		void Update() {
			clock += Time.deltaTime;
			float t = Mathf.Clamp01(clock / duration);
			if (parms.ease == EaseType.EaseInExpo) t = t == 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
			field.SetValue(target, start + (parms.endValue - start) * t);
			if (clock >= duration) Destroy(this);
		}
	}

	public static class HOTween {
		public static Tweener To(object target, float duration, TweenParms parms) {
			var tweener = ((Component)target).gameObject.AddComponent<Tweener>();
			tweener.target = target;
			tweener.duration = duration;
			tweener.parms = parms;
			return tweener;
		}
	}
}
